/*
 * Turns a turret toward the object named "PlayerSpawn" and fires bursts of bullets while the game
 * isn't paused. Start reads the MusicOn setting and opens a 24-second turning window. Each Update
 * asks BulletFire for a shot: nextFire spaces shots 0.2 s apart, and after 15 shots
 * stopMiniTankFireing holds fire for about 3 seconds while isMachineFire stops the firing sound
 * from being restarted.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniTankAI : MonoBehaviour
{
    public Transform bullet;								//Projectile I am going to fire at the player
    public Transform bulletPosition;								//From where it is fired
    public AudioClip enemyAudio;
    private float nextFire;											//The next time I can fire
    private float fireRate = 0.2f;										//Rate of fire
    private float bulletSpeed = 70.0f;
    /// <summary>
    /// Whole seconds of game time before which Update calls no shot; zero lets firing start at
    /// once.
    /// </summary>
    private int stopMiniTankFireing;
    private int countBullets;
    private bool isMachineFire;
    public PlayerRotation SPlayerRotation;
    private float rotateAfterTime;
    private bool isSoundOn;
    // Use this for initialization
    void Start()
    {
        SPlayerRotation = GameObject.Find("Main Camera").GetComponent("PlayerRotation") as PlayerRotation;
        isSoundOn = PlayerPrefs.GetString("MusicOn", "True") == "True";
        rotateAfterTime = Time.time + 24;
    }

    // Update is called once per frame
    void Update()
    {

        if (!PlayerRotation.isPause)
        {

            if (isMachineFire && !GetComponent<AudioSource>().isPlaying && isSoundOn)
            {
                GetComponent<AudioSource>().clip = enemyAudio;
                GetComponent<AudioSource>().Play();
            }

            if (rotateAfterTime > Time.time)
            {
                if (GameObject.Find("PlayerSpawn") == null)
                {
                    return;
                }
                var playerPosition = GameObject.Find("PlayerSpawn").transform.position;
                // Each frame moves 2*deltaTime of the way toward facing along the vector from the
                // player to this object.
                var rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - playerPosition), 2 * Time.deltaTime).eulerAngles;

                // Fixing x at 270 and z at 0 keeps only the yaw of the slerped rotation.
                rotation.x = 270;
                rotation.z = 0;

                transform.rotation = Quaternion.Euler(rotation);

            }

            //Fire
            if (Time.time > stopMiniTankFireing)
            {
                Invoke("BulletFire", 0);
            }
        }
    }

    void BulletFire()
    {
        //Make sure that the delay has exceeded the rate of fire
        if (Time.time > nextFire)
        {
            isMachineFire = true;
            //Create the bullet
            Transform obj = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
            obj.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(0, bulletSpeed, 0));
            Destroy(obj.gameObject, 0.5f);
            nextFire = Time.time + fireRate;
            countBullets++;
            // Passes 14 on the 15th shot; the int cast truncates, so at Time.time 10.7 firing
            // resumes after 13, about 2.3 s later.
            if (countBullets > 14)
            {
                countBullets = 0;
                stopMiniTankFireing = (int)(3 + Time.time);
                isMachineFire = false;
            }
        }
    }
}
