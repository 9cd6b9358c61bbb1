// Stand-in for the Standard Assets car: no physics here. BrakeLight only holds a reference to it.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
    }
}

namespace UnityStandardAssets.Utility
{
}
