/*
 * Sets fade and curve shader parameters on every material in Mats: _FarCurve, _FadeOutColor and
 * _Dist are written once in Start, and _curveDir starts as Left. MakePathCurve moves a _NearCurve
 * vector toward the target for the current direction at 25 units per second, rounds it to two
 * decimals and writes it to all materials. It then starts itself again so the easing continues
 * step by step. GetRandomNumber supplies values 0 to 5 that never repeat twice in a row.
 */
using System;
using System.Collections;
using UnityEngine;

public class CurvePathWithFade : MonoBehaviour
{
    public Material[] Mats;

    public CurveDir _curveDir;

    private MainScript mainScript;

    private Vector2 Offset = Vector2.zero;

    private int PreviousVal;

    private bool coroutineStarted;

    private float startDistance;

    private void Start()
    {
        _curveDir = CurveDir.Left;
        mainScript = gameObject.GetComponent<MainScript>();
        foreach (Material material in Mats)
        {
            material.SetVector("_FarCurve", new Vector4(40000f, 50000f, 45000f, 0f));
            // The components are written in 0 to 255 and divided by 255 to fit Unity's 0 to 1
            // color range; for example, 77/255 is about 0.30.
            material.SetColor("_FadeOutColor", new Color(77f, 35f, 80f) / 255f);
            material.SetFloat("_Dist", 0.4f);
        }
    }

    /// <summary>
    /// Redraws until the value differs from PreviousVal. PreviousVal starts at 0, so the first call
    /// never returns 0.
    /// </summary>
    private int GetRandomNumber()
    {
        int number = UnityEngine.Random.Range(0, 6);
        while (number == PreviousVal)
        {
            number = UnityEngine.Random.Range(0, 6);
        }
        PreviousVal = number;
        return number;
    }

    private void Update()
    {
        if (mainScript.gameState == GameState.GameRunning && !coroutineStarted)
        {
            coroutineStarted = true;
            StartCoroutine(MakePathCurve());
        }
    }

    private IEnumerator MakePathCurve()
    {
        yield return new WaitForFixedUpdate();
        if (mainScript.gameState == GameState.GameRunning)
        {
            if (_curveDir == CurveDir.Left)
            {
                // Left targets (60, -80). With a 0.02 s frame each step moves 0.5 units, so y
                // reaches -80 in 3.2 s and x reaches 60 in 2.4 s. Rounding keeps the values at two
                // decimals.
                Offset.y = (float)Math.Round(Mathf.MoveTowards(Offset.y, -80f, Time.deltaTime * 25f), 2);
                Offset.x = (float)Math.Round(Mathf.MoveTowards(Offset.x, 60f, Time.deltaTime * 25f), 2);
                foreach (Material material in Mats)
                {
                    material.SetVector("_NearCurve", Offset);
                }
            }
            else if (_curveDir == CurveDir.Right)
            {
                // Right mirrors Left on x, with a target of (-60, -80).
                Offset.y = (float)Math.Round(Mathf.MoveTowards(Offset.y, -80f, Time.deltaTime * 25f), 2);
                Offset.x = (float)Math.Round(Mathf.MoveTowards(Offset.x, -60f, Time.deltaTime * 25f), 2);
                foreach (Material material in Mats)
                {
                    material.SetVector("_NearCurve", Offset);
                }
            }
            else if (_curveDir == CurveDir.Straight)
            {
                Offset.y = (float)Math.Round(Mathf.MoveTowards(Offset.y, 0f, Time.deltaTime * 25f), 2);
                Offset.x = (float)Math.Round(Mathf.MoveTowards(Offset.x, 0f, Time.deltaTime * 25f), 2);
                foreach (Material material in Mats)
                {
                    material.SetVector("_NearCurve", Offset);
                }
            }
            else if (_curveDir == CurveDir.Down)
            {
                // Down and Up change only y and leave x where the last direction put it; Up
                // targets 97.
                Offset.y = (float)Math.Round(Mathf.MoveTowards(Offset.y, -80f, Time.deltaTime * 25f), 2);
                foreach (Material material in Mats)
                {
                    material.SetVector("_NearCurve", Offset);
                }
            }
            else if (_curveDir == CurveDir.Up)
            {
                Offset.y = (float)Math.Round(Mathf.MoveTowards(Offset.y, 97f, Time.deltaTime * 25f), 2);
                foreach (Material material in Mats)
                {
                    material.SetVector("_NearCurve", Offset);
                }
            }
        }
        
        StartCoroutine(MakePathCurve());
    }
}
