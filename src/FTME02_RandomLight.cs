/*
 * Flickers the attached Light in an endless yielding loop, setting a random intensity between the
 * minimum and maximum and then waiting flickerSpeed seconds before the next change.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public partial class FTME02_RandomLight : MonoBehaviour
{
    public FTME02_RandomLight()
    {
        minFlickerIntensity = 2;
        maxFlickerIntensity = 5;
        flickerSpeed = 0.7f;
    }

    public virtual IEnumerator Main()
    {
        while (true)
        {
            if (randomizer == 0)
            {
                GetComponent<Light>().intensity = Random.Range(minFlickerIntensity, maxFlickerIntensity);
            }
            else
            {
                GetComponent<Light>().intensity = Random.Range(minFlickerIntensity, maxFlickerIntensity);
            }

            // The cast truncates, so a draw from 0 to 1.1 becomes 1 only for values of 1.0 or
            // more, about one draw in eleven.
            randomizer = (int)Random.Range(0f, 1.1f);
            yield return new WaitForSeconds(flickerSpeed);
        }
    }
}
