/*
 * Counts fast events signalled through TaskManager's IsFast flag and shows the streak with a
 * ten-second timer. Once that timer runs out, it pays a capped credit.
 */
using UnityEngine;
using UnityEngine.UI;

public class FastConnection : MonoBehaviour
{
    public Text FastCount;
    public Text FastTime;
    int Count = 0;
    int _fastCount = 0;
    float _fastTime = 0;
    
    void Start()
    {

    }

    void Update()
    {
        // The call runs every frame so the timer decays even without an event; a raised flag is
        // consumed and restarts the timer.
        PlayFastConnection(false);
        if(TaskManager.instance.IsFast == true)
        {
            TaskManager.instance.IsFast = false;
            PlayFastConnection(true);
        }
    }

    //快速点击
    public void PlayFastConnection(bool fast)
    {
        if(fast == true)
        {
            _fastCount++;
            _fastTime = 10;
            Count++;
        }

        FastCount.text = "fastCount = " + _fastCount;

        _fastTime = Mathf.MoveTowards(_fastTime, 0, Time.deltaTime);

        FastTime.text = "FastTime = " + _fastTime;

        if(_fastTime == 0)
        {
            _fastCount = 0;
            // Ten credits per event, capped at 100: 4 events pay 40, and 15 events pay 100.
            CurrencyController.CreditBalance((int)Mathf.Min(100, Count * 10));
            Count = 0;
        }
    }
}
