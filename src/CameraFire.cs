using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Fires one meteor per Space press from meteorSpawn, each with a random uniform scale and a fixed
/// impulse, and destroys it after lifeTime seconds.
/// </summary>
public class CameraFire : MonoBehaviour
{
    private float meteorSpeed = 50f;
    public float lifeTime = 8f;
    public GameObject meteorPrefab;
    public Transform meteorSpawn;

    private float meteorRadius;
    // Start is called before the first frame update
    void Start()
    {
        
    } 

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)) // Σκανδάλισμα βολής με τη χρήση του Spacebar.
        {
            Fire();
        }


    }

    private void Fire()
    {

        double minRadius = 1.0;
        double maxRadius = 5.0;
        double radiusRange = maxRadius - minRadius;

        System.Random randomGen = new System.Random(); //αρχικοποιείται τυχαίος γεννήτορας για τον meteorRadius.


        GameObject meteor = Instantiate(meteorPrefab); //δημιουργείται ένας νέος meteor με βάση τον meteorPrefab.


        // Maps NextDouble's [0, 1) onto [1, 5): e.g. 0.25 * 4 + 1 = 2.0, so the meteor's scale is
        // never below 1 and never reaches 5.
        meteorRadius = (float)(randomGen.NextDouble() * radiusRange + minRadius);


        Debug.Log("to radius einai: "+meteorRadius.ToString());

        meteor.transform.position = meteorSpawn.position; //η θέση του νέου meteor οριοθετείται ως η θέση που δείχνει για spawn ο meteorSpawn.

        Vector3 vecTemp = meteor.transform.rotation.eulerAngles; //αποδίδεται στον vecTemp η rotations του meteor στον 3d χώρο.
        // Keeps the prefab's own x and z angles and takes only the camera's yaw, so the meteor
        // faces the way the camera is turned horizontally.
        meteor.transform.rotation = Quaternion.Euler(vecTemp.x, this.transform.eulerAngles.y, vecTemp.z); //η rotation του αστεροειδή μετατρέπεται με χρήση quaternions και αποδίδεται στον meteor με τη Euler.

        meteor.transform.localScale = new Vector3(meteorRadius, meteorRadius, meteorRadius); //απόδοση του random μεγέθους στον αστεροειδή μέσω του random generator

        // The prefab must carry a Rigidbody, or GetComponent returns null here. Impulse mode
        // applies the whole 50 units at once, so a larger mass gives a slower meteor.
        meteor.GetComponent<Rigidbody>().AddForce(meteorSpawn.forward * meteorSpeed, ForceMode.Impulse);

        // Each meteor gets its own coroutine, so several can be alive at once and each is removed
        // on its own timer.
        StartCoroutine(DestroyMeteorAfterTime(meteor, lifeTime)); //η χρήση του coroutine για απελευθέρωση μνήμης όταν περάσει 
                                                                  //ο προκαθορισμένος χρόνος του αστεροειδούς στο 3d χώρο χώρο
    }

    //function that helps the memory cleaning after meteor's lifetime
    private IEnumerator DestroyMeteorAfterTime(GameObject meteor, float delay)
    {
        yield return new WaitForSeconds(delay); //η απελευθέρωση της μνήμης θα πραγματοποιηθεί μετά από ένα χρονικό διάστημα (delay)
        Destroy(meteor); //η μνήμη στην οποία βρίσκεται ο meteor θα απελευθερωθεί
    }
}
