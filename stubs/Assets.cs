// Stand-ins for the outside assets that the scripts talk to, served by no registry: the vehicle
// camera and car controller of a car physics kit, and a minimap's canvas and markers. Each holds
// only what the scripts set.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public float distance, height;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
