using UnityEngine;

/// <summary>
/// Flies the camera on local axes with the keyboard and sets its absolute orientation from
/// accumulated mouse yaw and pitch.
/// </summary>
public class CameraMovement : MonoBehaviour
{
	float speedHor = 0.5f;
	float speedVer = 0.5f;
	private float yaw = 0.0f;
	private float pitch = 0.0f;
	private float speed = 30.0f;


    void Update()
	{

		Cursor.visible = false;

        //to give access to my camera to every angle
        if (Input.GetKey(KeyCode.D))
        {
			// Translate uses local space by default, so the movement follows where the camera is
			// facing; deltaTime keeps the speed at 30 units per second whatever the frame rate.
			transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
        }
        if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector3(0, 0, -speed * Time.deltaTime));
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }
        if (Input.GetKey(KeyCode.Equals))//  Το = μοιάζει να έχει πρόβλημα με την εισαγωγή του, μην το χρησιμοποιήσετε!
        {
            transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
        }
        if (Input.GetKey(KeyCode.Minus))//  Το - μοιάζει να έχει πρόβλημα με την εισαγωγή του, μην το χρησιμοποιήσετε!
        {
            transform.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
        }

        //control the camera movements with the mouse
        yaw += speedHor * Input.GetAxis("Mouse X");
		// Subtracting makes a mouse push upward tilt the camera up, because a positive pitch about
		// x tilts the view downward.
		pitch -= speedVer * Input.GetAxis("Mouse Y");

		//Control the angles of the camera up and down
		pitch = Mathf.Clamp(pitch, -90f, 90f);
		
		//when mouse moves, the camera changes it's angles.
		transform.eulerAngles = new Vector3(pitch, yaw, 0.0f);

    }

}
