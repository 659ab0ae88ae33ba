using UnityEngine;

/// <summary>
/// Sits on the front trigger of a traffic car and reports obstacles ahead to the Car_Traffic_Script
/// in its parents.
/// </summary>
public class FrontCollider : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        //normal traffic and player
        if (col.tag == "trafficCar")
        {
            // Matching the car ahead minus 0.5 keeps this car slower, so the gap holds or grows; a
            // car ahead at 10 sets this one to 9.5. Nothing here stops the result going negative.
            transform.GetComponentInParent<Car_Traffic_Script>().speed = col.gameObject.GetComponentInParent<Car_Traffic_Script>().speed - 0.5f;
            transform.GetComponentInParent<Car_Traffic_Script>().FrontGameObjectMethodForTraffic();
        }

        // A player ahead stops the car outright, whatever its speed, instead of following.
        if (col.tag == "Player")
        {
            //normal traffic
            transform.GetComponentInParent<Car_Traffic_Script>().speed = 0;
            transform.GetComponentInParent<Car_Traffic_Script>().FrontGameObjectMethodForPlayer();
        }
    }
}
