using System;
using UnityEngine;

[Serializable]
public class EnemyBulletRotate : MonoBehaviour
{
    public GameObject target;
    public float speed;
    public PatrolBehavior patrolBehavior= null;
    // Start is called before the first frame update
    void Start()
    {
        target= GameObject.Find("EnemyFirePos");
    }

    // Update is called once per frame
    void Update()
    {
        // Shots with a patrolBehavior set never turn; the others keep turning toward EnemyFirePos.
        if (patrolBehavior == null)
        {
            Vector3 targetDir = target.transform.position - this.transform.position;
            // speed is in radians per second, and a magnitude change of 0 keeps the direction unit
            // length.
            Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, (speed * Time.deltaTime), 0.0f);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
    }
}
