using UnityEngine;

/// <summary>
/// Spins the planet at 57 degrees per second and orbits pivotObject at the same rate; when a
/// trigger is entered it shatters into a cube of sphere fragments.
/// </summary>
public class ErisRotation : MonoBehaviour
{
    //κατάλληλο size του  "ορυκτού"
    public float sphereSize = 0.5f;

    public GameObject pivotObject;
    public int smallSpheres = 2;
    public int explosionRadius = 10;
    public int explosionForce = 500;
    public float explosionUpward = 0.4f;



    // πεδίο up δηλώνει τον άξονα ως προς τον οποίο θα εκτελεστεί η περιστροφή.
    private Vector3 up = new Vector3(0, 1, 0);


    // Update is called once per frame
    void Update()
    {
        //περιστροφή του πλανήτη γύρω από τον άξονά του.
        transform.Rotate(0, 57 * Time.deltaTime, 0);
        //περιφορά γύρω από το pivotObject.
        transform.RotateAround(pivotObject.transform.position, up, 57 * Time.deltaTime);
    }

    /// <summary>
    /// Any trigger contact explodes the planet, whatever the other collider is, so pivotObject or
    /// another planet entering the trigger also sets it off.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        explode();

    }



    //Συνάρτηση έκρηξης για έναν πλανήτη.
    public void explode()
    {
        //απενεργοποίηση του πλανήτη όταν χτυπηθεί
        gameObject.SetActive(false);

        //και δημιουργία κομματιών από τον πλανήτη
        for (int x = 0; x < smallSpheres; x++)//επανάληψη μέχρι να συμπληρωθεί ο αριθμός των κομματιών (x)
        {
            // The three nested loops make smallSpheres cubed pieces: 2 gives 8 pieces and 3 gives
            // 27. A value of zero or less gives no pieces.
            for (int y = 0; y < smallSpheres; y++)//επανάληψη για τον υπολογισμό των κομματιών (y)
            {
                for (int z = 0; z < smallSpheres; z++)//επανάληψη για τον υπολογισμό των κομματιών  (z)
                {
                    createPiece(x, y, z);//Δημιουργία ενός "ορυκτού" σε θέση πλέγματος με βήμα sphereSize
                }
            }
        }

        //Όταν συμβεί η έκρηξη,μετά συλλέγονται όλα τα rigidbodies που υπάρχουν εντός εμβέλειας της έκρηξης.
        //Σε καθένα από αυτά εφαρμόζεται η δύναμη της έκρηξης.
        Collider[] collidersToMove = Physics.OverlapSphere(transform.position, explosionRadius);
        // The pieces made just above lie inside the sphere, so they are pushed outward as well.
        // The planet itself was deactivated first and no longer shows up in the overlap.
        foreach (Collider col in collidersToMove)
        {
            Rigidbody rig = col.GetComponent<Rigidbody>();
            // Colliders without a Rigidbody, such as static scenery, are skipped, since only a
            // Rigidbody can take a force.
            if (rig != null)
                rig.AddExplosionForce(explosionForce, transform.position, explosionRadius, explosionUpward);
        }
    }

    //δημιουργία ενός "ορυκτού".

    private void createPiece(int x, int y, int z)
    {
        //Δημιουργία μιας πρωταρχικής σφαίρας.
        GameObject sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        //ορισμός της θέσης της σφαίρας
        sphere.transform.position = transform.position + new Vector3(sphereSize * x, sphereSize * y, sphereSize * z);
        //παραμετροποίηση του μεγέθους της σφαίρας
        sphere.transform.localScale = new Vector3(sphereSize, sphereSize, sphereSize);

        //προσθήκη rigidbodi component για τις ανάγκες διαχείρισης της φυσικής των αντικειμένων
        sphere.AddComponent<Rigidbody>();
        //ορισμός μάζας του rigidbodi component ως ίσο με το μέγεθος της σφαίρας
        sphere.GetComponent<Rigidbody>().mass = sphereSize;

        //loading texture
        Texture2D holderTexture = Resources.Load<Texture2D>("Textures/4k_eris_fictional");
        //texture change
        sphere.GetComponent<Renderer>().material.SetTexture("_MainTex", holderTexture);
    }

}
