/*
 * Declares a component with no fields or methods, so attaching it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class parking_levelcompletescript : MonoBehaviour
{


}
