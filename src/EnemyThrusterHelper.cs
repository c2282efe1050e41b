/*
 * Checks at start that each entry of the thrusters array is set and that the object has a
 * Rigidbody, logging an error for each problem found. Each frame it then reads the cross-platform
 * input axis "ThrusterAI" and, when the value is positive or negative, walks the thrusters array.
 */
using UnityEngine;

public class EnemyThrusterHelper : MonoBehaviour
    {


        public SU_Thruster[] thrusters;

        private Rigidbody _cacheRigidbody;
        private int value;

        // Use this for initialization
        void Start()
        {
            value = 1000;

            // Each null entry logs its own error, so three empty slots give three identical
            // messages.
            foreach (var vThruster in thrusters)
            {
                if (vThruster == null)
                {
                    Debug.LogError(
                        "Thruster array not properly configured. Attach thrusters to the game object and link them to the Thrusters array.");
                }
            }

            _cacheRigidbody = GetComponent<Rigidbody>();
            if (_cacheRigidbody == null)
            {
                Debug.LogError(
                    "Spaceship has no rigidbody - the thruster scripts will fail. Add rigidbody component to the spaceship.");
            }
        }

        // Update is called once per frame
        void Update()
        {
        
            // An axis value of exactly zero enters neither branch.
            if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("ThrusterAI") > 0.00f))
            {
                foreach (var vThruster in thrusters)
                {
                }
            }

            if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("ThrusterAI") < 0.00f))
            {
                foreach (var vThruster in thrusters)
                {
                }
            }
        }
    
}
