using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// Lays out a preview of the shot as marker objects and can launch the ball.
/// </summary>
public class Trajectory : MonoBehaviour 
{
    public float speed; //speed of projectile
    public float Gravity;
    public float ShootAngle;
    public Transform EndPosGO;
    public Vector3 EndPos;
    public Vector3 OptimalDirection;
    public float time; //n seconds after the shot
    public float TimerIntervall;
    public float xt; //horizontal distance the projectile travels in n seconds
    public float yt; //vertical distance from the starting point of the projectile after n seconds
    public float rt; //slope or angle from the starting position to the ending position of the projectile
    public GameObject projectile;
    public GameObject TargeterGO;
    private List<Vector3> PosList= new List<Vector3>();


    void Start()
    {
        EndPos = EndPosGO.position;
        //Calculates optimal Direction from Position to goal
        OptimalDirection = EndPosGO.transform.position - transform.position;

        Gravity = 9.81f;
        time = 1;

        // ShootAngle is in degrees, as ShootBall uses it in eulerAngles; Mathf.Cos and Mathf.Sin
        // take radians.
        xt = speed * time * Mathf.Cos( ShootAngle * Mathf.Deg2Rad); 
        yt = speed * time * Mathf.Sin( ShootAngle * Mathf.Deg2Rad) - ( Gravity / 2 * time* time); 
        // Float division, so yt of 0 gives infinity instead of an exception.
        rt = xt / yt;


        // Samples whole seconds 0 to 19. With speed 10 and angle 0, i = 2 gives x = 20 and y =
        // -19.62.
        for (int i = 0; i < 20; i++)
        {
            xt = speed * i * Mathf.Cos(ShootAngle * Mathf.Deg2Rad);
            yt = (speed * i) * Mathf.Sin(ShootAngle * Mathf.Deg2Rad) - ((Gravity / 2) * i*i);
            PosList.Add(new Vector3(xt, yt, 0));
        }

        for (int i = 0; i < 20; i++)
        {
            var bullet1 = Instantiate(projectile, transform.position, transform.rotation);
            // The sample is an offset from this object's position.
            bullet1.transform.position = transform.position + PosList[i];
        }
    }

	
	public void ShootBall ()
    {
        Debug.Log("Shoot");

        //Positioning Balls Rotation
        gameObject.transform.eulerAngles = new Vector3(ShootAngle, 0, 0);
        gameObject.GetComponent<Rigidbody>().velocity = (transform.TransformDirection(Vector3.forward * speed));
    }
	// Update is called once per frame
	void Update () 
    {
	    // Key "1" fires the shot for testing.
	    if (Input.GetKeyDown("1"))      ShootBall();
    }
}
