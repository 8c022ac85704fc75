// Stand-in for the time-of-day sky renderer that TOD_Manager drives: it only holds the values it is given.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
	public float Hour;
	public float Longitude;
	public float Latitude;
	public float UTC;
}
