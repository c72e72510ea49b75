using UnityEngine;

//Makes the wheel spin
public class WeelRoot : MonoBehaviour {

    void Update()
    {
        // Two full turns per second around the negative Y axis, frame-rate independent.
        transform.Rotate(new Vector3(0f, -360, 0f) * Time.deltaTime * 2);
    }
}
