/*
 * Only holds the text mesh that is set as the ball's counter; the class has no methods.
 */
using UnityEngine;

public class BallBehaviour : MonoBehaviour
{
    public TextMesh BouncerCounter = null;
}
