using UnityEngine;

// The camera that follows the car along the track's points.
public class CarCamera : MonoBehaviour
{
    public bool sound_on = true;
    public int current_point;
    public float[] trassa_points;
}
