/*
 * Drives this rain particle system's emission rate. Set_Rate sets it to 600 unless saved is set,
 * and the Stop_Rain coroutine lowers it gradually to zero. A level whose "levis" PlayerPrefs entry
 * is "ACTIVE" starts with the rain off and saved. break_stop_rain restarts rain and interrupts a
 * running fade.
 */
using UnityEngine;
using System.Collections;

public class Pluie : MonoBehaviour {

    private ParticleSystem rain;

    const int rate_value = 600;
    bool break_stop;

    public bool saved; // Soit la pluie était déjà arrêtée quand l'objet est crée (mode levis), soit on l'arrête


    void Awake()
    {
        rain = GetComponent<ParticleSystem>();

        // Deactivating the object here also delays Start until something activates it again.
        if (PlayerPrefs.GetString(PlayerPrefs.GetString("nameOfLevel") + "levis") == "ACTIVE")
        {
            gameObject.SetActive(false);
            saved = true;
            ParticleSystem.EmissionModule emission = rain.emission;
            ParticleSystem.MinMaxCurve rate = rain.emission.rateOverTime;
            rate.constantMax = 0;
            emission.rateOverTime = rate;
        }
    }

    void Start()
    {
        break_stop_rain(true);
    }

    /// <summary>
    /// Passing false clears saved so the rain restarts; the default true leaves saved as it is, so
    /// a saved rain stays off.
    /// </summary>
    public void break_stop_rain(bool mode = true)
    {
        gameObject.SetActive(true);
        if (!mode)
            saved = mode;
        
        break_stop = true;
        Set_Rate();
    }

    public void break_rain()
    {
        ParticleSystem.EmissionModule emission = rain.emission;
        ParticleSystem.MinMaxCurve rate = rain.emission.rateOverTime;
        rate.constantMax = 0;
        emission.rateOverTime = rate;

        // saved is set only while break_stop is false, which means a Stop_Rain fade has started
        // and has not been interrupted.
        if (!break_stop)
            saved = true;
    }

    void Set_Rate()
    {
        if (saved)
            return;

        if (!rain)
            rain = GetComponent<ParticleSystem>();

        ParticleSystem.EmissionModule emission = rain.emission;
        ParticleSystem.MinMaxCurve rate = rain.emission.rateOverTime;
        rate.constantMax = rate_value;
        emission.rateOverTime = rate;
    }

    public IEnumerator Stop_Rain()
    {
        break_stop = false;
        ParticleSystem.EmissionModule emission = rain.emission;
        ParticleSystem.MinMaxCurve rate = rain.emission.rateOverTime;
        int i = 0;
        // constantMax drops by 1 every second frame, so from 600 the fade takes 1200 frames, about
        // 20 s at 60 fps; a break_stop_rain call during it ends the fade at once.
        while (rate.constantMax > 0)
        {
            if (break_stop)
                yield break;

            i++;
            if (i % 2 == 0)
                rate.constantMax -= 1;

            emission.rateOverTime = rate ;
            yield return 0;
        }
        yield return 0;
    }
}
