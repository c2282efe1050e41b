/*
 * Applies collision damage between the player car and enemy cars and keeps the player's health
 * slider in step. Start scales Health by CarLvl and looks up the slider and components.
 * OnCollisionEnter picks damage from the name of the struck collider and from which car moved
 * faster, lowering both this Health and the enemy's EnemyCollision.Health. Update copies Health
 * onto the slider and counts down the cooldown. IsColliding and relaxtime together make one
 * contact score once, then hold off the next hit for three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CollisionManager : MonoBehaviour
    {
        public Slider healthbar;
        public int CarLvl = 1;
        public float Health = 100.0f;
        public bool IsColliding;
        /// <summary>
        /// Multiplies only the damage dealt to the opponent; the player's own loss is never scaled.
        /// </summary>
        public float collisionRate = 1;
        /// <summary>
        /// Cooldown in seconds; it starts at -1 so the first hit is allowed, and each scored hit
        /// sets it to 3.
        /// </summary>
        private float relaxtime = -1;
        private RCC_CarControllerV3 carController;
        private Rigidbody rB;
        private Rigidbody oponentRb;
        private EnemyCollision opponentCM;
        private bool dead;

            void Start()
            {
                healthbar = GameObject.Find("Player Health").GetComponent <Slider>();
                // Max health grows linearly with level: CarLvl 2 turns the default 100 into 200.
                // This runs before maxValue is set, so the slider range matches the scaled value.
                Health = Health * CarLvl;
                healthbar.maxValue = Health;
                rB = transform.GetComponent<Rigidbody>();
                IsColliding = false;
                carController = transform.GetComponent<RCC_CarControllerV3>();

            }

            void Update()
            {
                healthbar.value = Health;

                // Counts down only while positive, so it stops just at or under zero, which
                // reopens the gate in OnCollisionEnter.
                if (relaxtime > 0)
                {
                    relaxtime = relaxtime - Time.deltaTime;
                }
                
            }

   
            public void OnCollisionEnter(Collision collision)
            {
                 oponentRb = collision.transform.GetComponent<Rigidbody>();
                opponentCM = collision.transform.GetComponent<EnemyCollision>();

                // Scores only when no contact is already open, the hit object's root is tagged
                // Enemy and the cooldown has run out.
                if(IsColliding == false &&  collision.transform.root.gameObject.CompareTag("Enemy") && relaxtime < 0 )
                {
                    print(" Player Velocity " + rB.velocity.magnitude + " Oponent Velocity " + oponentRb.velocity.magnitude);
                    // If both cars are at or below 6 units per second, the touch is ignored and no
                    // cooldown starts.
                    if ((rB.velocity.magnitude > 6) || (oponentRb.velocity.magnitude > 6))
                    {
                        // The side comes from the name of the other object's collider that was
                        // hit, and the faster car takes the smaller loss. Example: player at 8,
                        // enemy at 5, on Front gives the player -10 and the enemy -50 times
                        // collisionRate.
                        if (collision.collider.name == "Front")
                        {
                            // Equal speeds fall to the else branch, so a tie costs the player the
                            // larger amount.
                            if (rB.velocity.magnitude > oponentRb.velocity.magnitude)
                            {
                                Health = Health - 10;
                                opponentCM.Health = opponentCM.Health - (50 * collisionRate);
                            }
                            else
                            {
                                Health = Health - 50;
                                opponentCM.Health = opponentCM.Health - (10 * collisionRate);
                            }
                            // Starting the cooldown and marking the contact blocks further scoring
                            // until the cars separate and three seconds pass.
                            relaxtime = 3;
                            IsColliding = true;
                    }
                        else if (collision.collider.name == "Back")
                        {
                            // Same pattern as Front with 40 as the heavy amount; Left uses 30 and
                            // Right uses 20.
                            if (rB.velocity.magnitude > oponentRb.velocity.magnitude)
                            {
                                Health = Health - 10;
                                opponentCM.Health = opponentCM.Health - (40 * collisionRate);
                            }
                            else
                            {
                                Health = Health - 40;
                                opponentCM.Health = opponentCM.Health - (10 * collisionRate);
                            }
                            relaxtime = 3;
                            IsColliding = true;
                        }
                        else if (collision.collider.name == "Left")
                        {
                            if (rB.velocity.magnitude > oponentRb.velocity.magnitude)
                            {
                                Health = Health - 10;
                                opponentCM.Health = opponentCM.Health - (30 * collisionRate);
                            }
                            else
                            {
                                Health = Health - 30;
                                opponentCM.Health = opponentCM.Health -  ( 10 * collisionRate);
                            }
                            relaxtime = 3;
                            IsColliding = true;
                        }
                        else if (collision.collider.name == "Right")
                        {
                            if (rB.velocity.magnitude > oponentRb.velocity.magnitude)
                            {
                                Health = Health - 10;
                                opponentCM.Health = opponentCM.Health - (20 * collisionRate);
                            }
                            else
                            {
                                Health = Health - 20;
                                opponentCM.Health = opponentCM.Health - (10 * collisionRate);
                            }
                            relaxtime = 3;
                            IsColliding = true;
                        }
                       


                    }
                }

                // Health of exactly 0 does not count as dead.
                if (Health < 0)
                {
                    dead = true;

                }

            }
        public void OnCollisionExit(Collision collision)
        {
            // Clears when any contact ends, not only one with an enemy.
            IsColliding = false;
        }
      
    }
