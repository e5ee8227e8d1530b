// Stand-ins for the Asset Store car controller, its camera and the waypoint mover: not the real
// packages. They keep the followed car, reset a car's heading and move traffic straight ahead.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>Puts the car back on its wheels, keeping its position and heading.</summary>
    public void ResetCar()
    {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed;
        bool paused;

        void Update()
        {
            if (!paused)
            {
                transform.position = transform.position + new Vector3(0, 0, speed * Time.deltaTime);
            }
        }

        public void Pause() => paused = true;
        public void Resume() => paused = false;
    }
}
