/*
 * Runs a fireworks effect at this object's position in months 7 and 8 between hours 19 and 22
 * inclusive. It creates one instance when that window opens and destroys it outside the window.
 * The sky component is looked up once at start from the Sky-tagged object.
 */
using UnityEngine;

public class FireWorks : MonoBehaviour {

    public GameObject fireWorksObj;
    GameObject fireWorks;
    TOD_Sky todSky;
    // Use this for initialization
    void Start()
    {
        todSky = GameObject.FindWithTag("Sky").GetComponent<TOD_Sky>();
    }

    // Update is called once per frame
    void Update()
    {
       if (todSky.Cycle.Month == 7 || todSky.Cycle.Month == 8)
        {
            // For example, month 8 at hour 20.5 creates the effect, while hour 22.5 destroys it.
            if (todSky.Cycle.Hour <= 22 && todSky.Cycle.Hour >= 19)
            {
                if (fireWorks == null)
                {
                    fireWorks = (GameObject)Instantiate(fireWorksObj);
                    fireWorks.transform.position = transform.position;
                }
            }
            else
            {
                if (fireWorks != null)
                {
                    Destroy(fireWorks);
                }
            }
        }
        else
        {
            if (fireWorks != null)
            {
                Destroy(fireWorks);
            }
        }

    }
}
