using UnityEngine;

/// <summary>
/// The same as the other planet scripts, with 20 degrees per second for both spin and orbit, and
/// Jupiter's texture on the fragments.
/// </summary>
public class JupiterRotation : MonoBehaviour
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
        transform.Rotate(0, 20 * Time.deltaTime, 0);
        //περιφορά γύρω από το pivotObject.
        transform.RotateAround(pivotObject.transform.position, up, 20 * Time.deltaTime);
    }

    /// <summary>
    /// Any trigger contact explodes the planet. There is no check on what the other collider is.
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
            // This makes smallSpheres cubed pieces laid out from the planet's position along +x,
            // +y and +z, for example 8 pieces when it is 2.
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
        // The new pieces lie inside the overlap radius, so the blast scatters them. The
        // deactivated planet is no longer found in the overlap.
        foreach (Collider col in collidersToMove)
        {
            Rigidbody rig = col.GetComponent<Rigidbody>();
            // Only bodies with a Rigidbody can take the explosion force, so other colliders are
            // passed over.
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

        // Resources.Load needs the texture under a Resources folder at this path. If it is not
        // found, the piece keeps the default material.
        Texture2D holderTexture = Resources.Load<Texture2D>("Textures/8k_jupiter");
        sphere.GetComponent<Renderer>().material.SetTexture("_MainTex", holderTexture);
    }

}
