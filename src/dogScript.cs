/*
 * Chasing dog that spawns 4.5 units behind the player, follows the player's sideways position,
 * sticks to the road by raycasting and bites on contact. Each Update steers a separate dummy
 * object, copies its x and rotation to the dog, snaps the dog's height to the road, then moves it
 * at a speed chosen from gameScript flags. Game over makes it walk off, and it deletes itself once
 * beyond killDogDistance.
 */
using System;
using UnityEngine;

[Serializable]
public class dogScript : MonoBehaviour
{
    [Header("Dog speeds")]
    public float normalSpeed;
    public float playerTurboed;
    public float playerSlowedDown;
    [Header("Constants")]
    // the dog is removed once it is more than this far from the player
    public float killDogDistance;
    private GameObject player;
    private GameObject transformer;
    private GameObject level;
    private GameObject dogDummy;
    private bool stopped;
    private bool playerHit;
    private GameObject gameController;
    private gameScript gameScript;
    private playerScript playerScript;
    private AudioClip yelp;
    private AudioClip barks;
    private float rotSpeed;
    private float dist;
    private bool barking;

    public dogScript()
    {
        normalSpeed = -0.8f;
        playerTurboed = 0.3f;
        playerSlowedDown = -1.2f;
        killDogDistance = 15;
        rotSpeed = 0.5f;
    }

    public virtual void Start()
    {
        gameController = GameObject.FindWithTag("gameCtr");
        gameScript = gameController.GetComponent<gameScript>();
        player = GameObject.Find("player");
        playerScript = player.GetComponent<playerScript>();
        transformer = GameObject.Find("transformer");
        level = GameObject.FindWithTag("road");
        // The dummy is a separate root object, not a child, so killDog has to destroy it
        // explicitly.
        dogDummy = new GameObject();
        dogDummy.name = "dog dummy";
        transform.position = player.transform.position;
        transform.rotation = player.transform.rotation;
        transform.Translate(0, 0, -4.5f);
        GetComponent<Animation>()["run"].speed = 3;
        GetComponent<Animation>()["walk"].speed = 2.5f;
        GetComponent<Animation>()["dogBite"].speed = 2;
        yelp = Resources.Load("audio/yelp") as AudioClip;
        barks = Resources.Load("audio/bark short") as AudioClip;
    }

    public virtual void Update()
    {
        gameScript.dogOn = false;
        dist = Vector3.Distance(player.transform.position, transform.position);
        if (gameScript.gameState == "gameOver")
        {
            // walkAway runs again on every frame while the state stays gameOver.
            walkAway();
        }
        if (dist > killDogDistance)
        {
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
            killDog();
        }
        if (playerHit)
        {
            GetComponent<Animation>().CrossFade("dogBite");
        }
        else
        {
            // The factor is 3 x smoothDeltaTime. With dummy x 0, player x 2 and a 0.02 s frame,
            // the factor is 0.06 and x becomes 0.12. The dummy is then reset to the dog's
            // position, so each frame's step starts from the dog.
            dogDummy.transform.position = Vector3.Lerp(dogDummy.transform.position, player.transform.position, 3 * Time.smoothDeltaTime);
            Vector3 pos = transform.position;
            pos.x = dogDummy.transform.position.x;
            transform.position = pos;
            dogDummy.transform.position = transform.position;
            // transformer serves as scratch: first as a look target below the player, then as a
            // ray origin above the dog.
            transformer.transform.position = player.transform.position;
            // lowered a bit so the dog will look at between player and level
            transformer.transform.Translate(0, -1, 0);
            // Within 1 unit, the dummy keeps its previous heading.
            if (!(dist <= 1) && !playerHit && gameScript.gameState != "gameOver")
            {
                dogDummy.transform.LookAt(transformer.transform.position);
            }
            transformer.transform.position = transform.position;
            // reset rotation
            transformer.transform.rotation = transform.rotation;
            // make height match level
            transformer.transform.Translate(0, 1, 0);
            // The ray starts 1 unit above the dog and reaches 2 units down. The dog takes the y of
            // each road hit in turn, so when there are several, the last one in the array wins.
            RaycastHit[] hits = Physics.RaycastAll(transformer.transform.position, -transform.up, 2);
            for (int i = 0; i < hits.Length; i++)
            {
                RaycastHit hit = hits[i];
                if (hit.collider.gameObject.tag == "road")
                {
                    pos = transform.position;
                    pos.y = hit.point.y;
                    transform.position = pos;
                }
            }
            transform.rotation = Quaternion.Lerp(transform.rotation, dogDummy.transform.rotation, rotSpeed * Time.smoothDeltaTime);
            transform.rotation = dogDummy.transform.rotation;
            Vector3 angles;
            if (!playerHit && gameScript.gameState == "gameOver")
            {
                angles = transform.eulerAngles;
                angles.x = 345;
                transform.eulerAngles = angles;
                transform.Translate(0, 0, -0.45f * Time.smoothDeltaTime);
            }
            else
            {
                // rotate 180 degs
                angles = transform.eulerAngles;
                // With the dog facing away from the player, a negative local z speed moves it
                // toward the player.
                angles.y = transform.eulerAngles.y + 180;
                transform.eulerAngles = angles;
            }
            // tilt 10 degs to make it look more natural
            angles = transform.eulerAngles;
            angles.x = 10;
            transform.eulerAngles = angles;
            // Later checks override earlier ones: noPower beats watered, which beats turbo or
            // invincibility. Defaults give -0.8 normally, +0.3 (away) when turbo, -1.2 when
            // watered and -0.96 with no power.
            float speed = normalSpeed;
            if (gameScript.turbo || playerScript.invincible)
            {
                speed = playerTurboed;
            }
            if (gameScript.watered)
            {
                speed = playerSlowedDown;
            }
            if (gameScript.noPower)
            {
                speed = normalSpeed * 1.2f;
            }
            // finally run to destii~nation
            transform.Translate(0, 0, speed * Time.smoothDeltaTime);
        }
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // Contacts are ignored beyond 5 units or after the first bite, so the bite fires only
        // once.
        if (dist > 5 || playerHit)
        {
            return;
        }
        if (hit.GetComponent<Collider>().gameObject.tag == "player")
        {
            playerHit = true;
            // The dog snaps onto the player, turns 180 degrees from the player's facing, drops 0.6
            // units and then reports Bite. Setting playerHit also stops the chase branch in
            // Update.
            transform.position = player.transform.position;
            transform.rotation = player.transform.rotation;
            Vector3 angles = transform.eulerAngles;
            angles.y = transform.eulerAngles.y + 180;
            transform.eulerAngles = angles;
            transform.Translate(0, -0.6f, 0.05f);
            gameScript.doCollision("Bite");
        }
        else if (hit.GetComponent<Collider>().gameObject.tag == "obstacles")
        {
            // Parenting to the road object makes a blocked dog follow the level's movement.
            // stopped limits the yelp to the first obstacle.
            transform.parent = level.transform;
            if (!stopped)
            {
                GetComponent<AudioSource>().Stop();
                gameObject.GetComponent<AudioSource>().PlayOneShot(yelp);
            }
            stopped = true;
        }
    }

    public virtual void walkAway()
    {
        gameScript.dogOn = false;
        GetComponent<AudioSource>().Stop();
        GetComponent<Animation>().CrossFade("walk");
        rotSpeed = 100;
    }

    public virtual void killDog()
    {
        Destroy(dogDummy);
        Destroy(transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
