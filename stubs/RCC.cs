// Stand-in for the vehicle controller package's car controller and camera (not a rebuild): the car
// keeps its control and engine state, and the camera follows the car it is given.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
    public float fuelInput;
    public bool engineRunning;

    /// <summary>Starts a stopped engine and stops a running one.</summary>
    public void KillOrStartEngine() => engineRunning = !engineRunning;

    /// <summary>Sets the car upright where it stands.</summary>
    public void ResetCar() => transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

    public override string Describe() => "engine " + (engineRunning ? "on" : "off") + (canControl ? ", controls on" : "") + ", fuel input " + fuelInput;
}

public class RCC_Camera : MonoBehaviour
{
    GameObject playerCar;

    public void SetPlayerCar(GameObject car) => playerCar = car;

    void Update()
    {
        if (playerCar != null) transform.position = playerCar.transform.position + new Vector3(0, 3, -8);
    }

    public override string Describe() => playerCar == null ? null : "following " + playerCar.name;
}
