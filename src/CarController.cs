using UnityEngine;

// The race state of one car, as the menu reads it to save a race and to switch its sound.
public class CarController : MonoBehaviour
{
    public bool diveInto;
    public int lastCrossed;
    public int lastWritten;
    public int lastUFOspot;
    public int prStatus;
    public float brake;
    public float throttle;
    public float throttleInput;
    public float steering;
    public float lastShiftTime;
    public bool handbrake;
    public float slower;
    public int step_;
    public bool Ufo_Finished;
    public int kadr;
    public bool inmm;
    public float trassaLength;
    public float PreviousX;
    public float PreviousZ;
    public int current_point;
    public int nearest_;
    public int Director;
    public int lastPlayerSpot;
    public int SpecialPartsSign;
    public float TimeAnchor;
    public bool FinishNear;
    public int ScoreRace;
    public int kadr_;
    // The UFO opponents; choosenUFO n is T_G[n - 1].
    public GameObject[] T_G;
    public bool sound_on = true;
}
