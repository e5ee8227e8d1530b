/*
 * Component with no fields or behavior; attaching it changes nothing.
 */
using UnityEngine;


public class carcontrolbuttonsanim : MonoBehaviour {

}
