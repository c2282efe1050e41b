/*
 * Holds an enemy car's health, shows it on its slider and removes the car once health drops below
 * zero. Health is lowered from outside by the player's CollisionManager. Update notices the death,
 * raises the shared GamePlayController.EnemyKilled counter, disables driving and replaces the car
 * with the destroyprefabs object.
 */
using UnityEngine;
using UnityEngine.UI;

    public class EnemyCollision : MonoBehaviour
    {
        private bool dead;

        public float Health = 100;

        public GameObject destroyprefabs;
        public Slider healthbar;
        public int CarLvl = 1;
        private RCC_CarControllerV3 carController;
        

        private void Start()
        {
            Health = Health * CarLvl;
            healthbar.maxValue = Health;
            dead = false;
            carController = transform.GetComponent<RCC_CarControllerV3>();
        }

        void Update()
        {
            healthbar.value = Health;

            // The dead flag makes sure the kill is counted and the wreck spawned only once.
            if (!dead)
            {
                if (Health < 0)
                {
                    dead = true;
                    print("Dead");
                    GamePlayController.EnemyKilled++;
                    carController.canControl = false;
                    DestroyCar();
                }
            }
        }

        public void DestroyCar()

        {
            // The wreck takes the car's current position and rotation before the car object is
            // removed.
            Instantiate(destroyprefabs, transform.position, transform.rotation);
            Destroy(gameObject);

        }
    }
