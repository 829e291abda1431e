/*
 * Hides this object's MeshRenderer when the player's vehicle is too far above or below it,
 * checking only every few frames. The vehicle transform is read in OnEnable if one exists. It is
 * read again whenever the game manager reports a loaded vehicle or the device performance class
 * changes.
 */
using UnityEngine;

public class DisableWhenOnOtherFloor : MonoBehaviour
{
    Transform playerCar;
    MeshRenderer mesh;
    /// <summary>
    /// Hidden only when the vertical gap is strictly greater than this, so a car at y 10 hides an
    /// object at y 0.
    /// </summary>
    float yDelta = 8f;
    /// <summary>
    /// With 5, the counter reaches 5 on every fifth Update, triggers a check and resets.
    /// </summary>
    float updateEachXFrames = 5f;
    int currentFrame;
    Transform transform;

    void Start()
    {
        currentFrame = 0;
        ParkingGame.Gameplay.GameManager.Instance.VehicleLoaded += HandleVehicleLoaded;
    }

    void OnEnable()
    {
        Setup();
        if(ParkingGame.Gameplay.GameManager.Instance != null && ParkingGame.Gameplay.GameManager.Instance.Vehicle != null)
        {
            playerCar = ParkingGame.Gameplay.GameManager.Instance.Vehicle.transform;
        }
        // Removing first keeps repeated OnEnable calls from stacking duplicate handlers.
        Performance.DevicePerformance.Instance.PerformanceClassChanged -= HandlePerformanceClassChanged;
        Performance.DevicePerformance.Instance.PerformanceClassChanged += HandlePerformanceClassChanged;
    }

    void Setup()
    {
        playerCar = null;
        transform = gameObject.transform;
        mesh = GetComponent<MeshRenderer>();
    }

    void OnDestroy()
    {
        Performance.DevicePerformance.Instance.PerformanceClassChanged -= HandlePerformanceClassChanged;
        ParkingGame.Gameplay.GameManager.Instance.VehicleLoaded -= HandleVehicleLoaded;
    }

    private void HandleVehicleLoaded()
    {
        Setup();
        playerCar = ParkingGame.Gameplay.GameManager.Instance.Vehicle.transform;
    }

    private void HandlePerformanceClassChanged()
    {
        HandleVehicleLoaded();
    }

    // Update is called once per frame
    void Update()
    {
        currentFrame++;
        if (currentFrame >= updateEachXFrames)
        {
            currentFrame = 0;
            // Until a vehicle is known, the mesh keeps whatever enabled state it already had.
            if (playerCar == null || mesh == null)
            {
                return;
            }

            if (Mathf.Abs(playerCar.transform.position.y - transform.position.y) > yDelta)
            {
                mesh.enabled = false;
            }
            else
            {
                mesh.enabled = true;
            }
        }
    }
}
