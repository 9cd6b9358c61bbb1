/*
 * Shows the brake light renderer while the car is in reverse or the brake is held. It reads the
 * static gear and brake flags that GameMenu sets from its buttons.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Vehicles.Car
{
    public class BrakeLight : MonoBehaviour
    {
        public CarController car;

        private Renderer m_Renderer;

        private void Start()
        {
            m_Renderer = GetComponent<Renderer>();
        }
        private void Update()
        {
            if (GameMenu.gearvalue == 1 && !GameMenu.breakpres)
            {
                m_Renderer.enabled = false;
            
            }
            else
            {
                m_Renderer.enabled = true;
            }
        }
    }
}
