/*
 * Fires its event once every dayInterval days, keyed by actionName, storing the last firing day.
 */
using UnityEngine;
using UnityEngine.Events;

public class DayAction : MonoBehaviour
{
    public int dayInterval = 1;
    public string actionName = string.Empty;
    public UnityEvent onActionReached;

    void Start()
    {
        int currentDay = (int) CUtils.GetCurrentTimeInDays();
        int lastDay = CPlayerPrefs.GetInt( "day_action_" + actionName, -1 );

        // A missing key reads as −1; e.g. day 100, last day 98, interval 2 fires and stores 100.
        if( currentDay - lastDay >= dayInterval )
        {
            CPlayerPrefs.SetInt( "day_action_" + actionName, currentDay );

            if( onActionReached != null )
            {
                onActionReached.Invoke();
            }
        }
    }
}
