/*
 * Orbits this object, normally a camera, around a target on a circle whose yaw changes by a fixed
 * step every frame. The left and right flags set the direction and speed of that step, and the
 * scroll wheel sets the distance. The pitch is clamped. The orbit stops while the static
 * menu.isQuit flag is set. Start takes the starting angles from the transform and stores an
 * accelerometer calibration that getAccelerometer later applies to readings.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float distanceMin;
    public float distanceMax;
    public float distanceInitial;
    public float scrollSpeed;
    public float xSpeed;
    public float ySpeed;
    public int yMinLimit;
    public int yMaxLimit;
    /// <summary>
    /// Yaw and pitch in degrees; Start seeds them from the transform's Euler angles, and LateUpdate
    /// rebuilds the rotation from them.
    /// </summary>
    private float x;
    private float y;
    private float distanceCurrent;
    public float startTime;
    public Vector2 startPos;

    public bool left;
    public bool right;
    public bool upperLeft;
    public bool upperRight;

    public Matrix4x4 calibrationMatrix;

    public SmoothLookAt()
    {
        distanceMin = 10f;
        distanceMax = 15f;
        distanceInitial = 12.5f;
        scrollSpeed = 1.0f;
        xSpeed = 250.0f;
        ySpeed = 120.0f;
        yMinLimit = -40;
        yMaxLimit = 80;
    }
    public virtual void Start()
    {
        calibrateAccelerometer();
        // Euler y becomes the yaw and Euler x becomes the pitch, so the first LateUpdate continues
        // from the transform's current facing.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        distanceCurrent = distanceInitial;
        // Make the rigid body not change rotation
        if(GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
    public virtual void LateUpdate()
    {
        if(!menu.isQuit && target)
        {    
            // Steps are per frame, not scaled by time: right adds 0.7 degrees, left subtracts 0.7,
            // and with neither set the yaw drifts back by 0.3, so orbit speed follows frame rate.
            if(right)
                x+= 0.7f;
            else if (left)
                x-= 0.7f;
            else
                x-= 0.3f;
            // Scrolling forward gives a positive axis value, which shortens the distance; the
            // clamp keeps it within the min and max, 10 to 15 by default.
            distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
            distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // The offset runs backward along the rotated forward axis, so the object looks at the
            // target; with yaw 0, pitch 0 and distance 12.5 it sits at target plus (0, 0, -12.5).
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
            transform.rotation = rotation;
            transform.position = position;    
        }    
    }
    /// <summary>
    /// Wraps at most one turn, and only when beyond ±360, before clamping; for example 370 becomes
    /// 10, which lies inside -40..80 and is returned unchanged.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if(angle < -360)
            angle += 360;
        if(angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
    public virtual void calibrateAccelerometer()
    {
        Vector3 accelerationSnapshot = Input.acceleration;
        // Finds the rotation that carries straight down-screen (0, 0, -1) onto the current gravity
        // reading; its inverse, stored below, carries that reading back to (0, 0, -1).
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
        calibrationMatrix = matrix.inverse;
    }
    public virtual Vector3 getAccelerometer(Vector3 accelerator)
    {
        return calibrationMatrix.MultiplyVector(accelerator);
    }

    public void Main()
    {}
}
