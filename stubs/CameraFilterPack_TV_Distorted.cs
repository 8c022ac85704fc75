// Stand-in for the camera filter package's distortion effect: a behaviour that can be enabled; nothing is drawn.
using UnityEngine;

public class CameraFilterPack_TV_Distorted : MonoBehaviour { }
