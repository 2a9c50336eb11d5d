// Stand-in for the inverse-kinematics package's BipedIK component (RootMotion.FinalIK): a plain
// component; the game only switches it off.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class BipedIK : Behaviour { }
}
