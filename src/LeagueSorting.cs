/// <summary>
/// A row of a group table: a team's name and points, sorted by points, lowest first.
/// </summary>
public class LeagueSorting : System.IComparable<LeagueSorting> {

	public string name;
	public int points;

	public LeagueSorting(string name, int points)
	{
		this.name = name;
		this.points = points;
	}

	public int CompareTo(LeagueSorting other)
	{
		return points.CompareTo(other.points);
	}
}
