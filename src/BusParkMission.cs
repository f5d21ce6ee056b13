using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A stop of the level, or with isFinal the final point. When the bus stands still within radius its
/// people get on one by one; at the final point the passengers get off. The stop then destroys itself.
/// </summary>
public class BusParkMission : MonoBehaviour
{
    public bool isFinal;
    public float radius = 3f;
    /// <summary>
    /// Speed in km/h below which the bus counts as standing still.
    /// </summary>
    public float stillSpeed = 1f;
    public float getOnInterval = 1f;
    public List<DancePeople> people = new List<DancePeople>();

    bool parked;
    bool finished;
    int next;

    public List<DancePeople> CreatePeople(PeoplePrefabLoader loader, int count)
    {
        for (int i = 0; i < count; i++)
        {
            var prefab = loader.peoplePrefabs[Random.Range(0, loader.peoplePrefabs.Length)];
            var person = Instantiate(prefab, transform.position + transform.TransformDirection(new Vector3(i, 0f, 2f)), transform.rotation);
            people.Add(person.GetComponent<DancePeople>());
        }
        return people;
    }

    void Update()
    {
        var car = CarParkGameRule.instanse.userCar;
        if (!parked && car.canControl && car.speed < stillSpeed && Vector3.Distance(car.transform.position, transform.position) < radius)
        {
            parked = true;
            CarParkGameRule.instanse.currentParkingMission = this;
            NotificationCenter.DefaultCenter.PostNotification(this, isFinal ? "ParkComplete_Final" : "ParkComplete");
            StartCoroutine("GetInOrOff");
        }
    }

    List<DancePeople> Passengers()
    {
        return isFinal ? CarParkGameRule.instanse.busRoadInfo.getOffList : people;
    }

    IEnumerator GetInOrOff()
    {
        while (next < Passengers().Count)
        {
            yield return new WaitForSeconds(getOnInterval);
            MoveNext();
        }
        Finish();
    }

    void MoveNext()
    {
        var person = Passengers()[next++];
        if (isFinal)
        {
            person.gameObject.SetActive(true);
            person.transform.position = transform.position;
        }
        else
        {
            person.GetOn();
            CarParkGameRule.instanse.busRoadInfo.currentGetInList.Add(person);
            NotificationCenter.DefaultCenter.PostNotification(this, "FreshGoodCount");
        }
    }

    /// <summary>
    /// Boards, or lets off, everyone left at once.
    /// </summary>
    public void SkipGetIn()
    {
        if (!parked || finished)
        {
            return;
        }
        StopCoroutine("GetInOrOff");
        while (next < Passengers().Count)
        {
            MoveNext();
        }
        Finish();
    }

    void Finish()
    {
        finished = true;
        NotificationCenter.DefaultCenter.PostNotification(this, isFinal ? "BusPeopleGoOffOver" : "BusPeopleGoInOver");
        Destroy(gameObject);
    }
}
