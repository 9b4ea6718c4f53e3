using UnityEngine;

/// <summary>
/// Shatters a meteor into textured fragments on any trigger contact, pushes nearby bodies outward
/// and plays an explosion sound.
/// </summary>
public class meteorExplosion : MonoBehaviour
{
    //κατάλληλο size του  "ορυκτού"
    public float sphereSize = 0.5f;

    public int smallSpheres = 2;
    public int explosionRadius = 10;
    public int explosionForce = 500;
    public float explosionUpward = 0.4f;

    public AudioClip clip;
    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// explode() deactivates this object before the sound is played. audioSource has to be set in
    /// the inspector, and the clip is loaded again from Resources on every hit, which overwrites
    /// whatever clip was assigned.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        explode();
        clip = Resources.Load<AudioClip>("Sound/ES_Explosion Large Deep 1 - SFX Producer");
        audioSource.PlayOneShot(clip);

    }



    //Συνάρτηση έκρηξης για ένα meteor.
    public void explode()
    {
        //απενεργοποίηση του αστεροειδή όταν χτυπήσει κάποιο αντικείμενο
        gameObject.SetActive(false);

        //και δημιουργία κομματιών από το meteor
        for (int x = 0; x < smallSpheres; x++)//επανάληψη μέχρι να συμπληρωθεί ο αριθμός των κομματιών (x)
        {
            // This makes smallSpheres cubed pieces, 8 when it is 2. The meteor's random scale is
            // not used, so large and small meteors break into pieces of the same size.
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
        // The fragments just created fall inside the radius and are pushed along with nearby
        // planets' bodies.
        foreach (Collider col in collidersToMove)
        {
            Rigidbody rig = col.GetComponent<Rigidbody>();
            // Colliders without a Rigidbody cannot take a force and are skipped.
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


        // The texture must sit under a Resources folder at this path. If it is missing, the pieces
        // keep the default material.
        Texture2D holderTexture = Resources.Load<Texture2D>("Textures/meteor");
        sphere.GetComponent<Renderer>().material.SetTexture("_MainTex", holderTexture);
    }

}
