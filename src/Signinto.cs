using UnityEngine;
using System;

public class Signinto : MonoBehaviour
{
    public static Signinto signinto;
    public static int localTimeYear;//  记录的时间  
    public static int localTimeDay;//  记录的时间  
    // Use this for initialization
    void Awake()
    {
        // Captured once when the component awakes; the values are not refreshed if the game runs
        // past midnight.
        localTimeYear = DateTime.Now.Year;
        localTimeDay = DateTime.Now.DayOfYear;
    }
    void Start()
    {
        
    }

  
    // Update is called once per frame
    void Update()
    {

    }
}
