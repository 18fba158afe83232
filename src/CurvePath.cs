/*
 * Bends the road visually by writing a _QOffset vector into every material in Mats instead of
 * moving geometry. When the game state first becomes GameRunning, a coroutine starts cycling the
 * direction flags on a timer. Update then eases Offset toward the target of the active flag and
 * pushes it to all materials each frame. The flags are public, and only the first true one in the
 * order left, right, straight, up, down has any effect.
 */
using System.Collections;
using UnityEngine;

public class CurvePath : MonoBehaviour
{
    public Material[] Mats;

    private MainScript mainScript;

    private Vector2 Offset = Vector2.zero;

    public bool moveleft;

    public bool moveRight;

    public bool moveStraight;

    public bool moveDown;

    public bool moveUp;

    private bool coroutineStarted;

    /// <summary>
    /// Fog start distance used by AddFog.
    /// </summary>
    private float startDistance;

    private void Start()
    {
        // Every material is set to a zero offset so bending begins from a straight road.
        startDistance = 100f;
        mainScript = gameObject.GetComponent<MainScript>();
        foreach (Material material in Mats)
        {
            material.SetVector("_QOffset", Offset);
        }
    }

    private void Update()
    {
        // coroutineStarted makes sure the timer cycle starts only once per component.
        if (mainScript.gameState == GameState.GameRunning && !coroutineStarted)
        {
            coroutineStarted = true;
            StartCoroutine(MakePathCurve());
        }
        // At game over no flag is applied, so the offsets stay frozen at their last values.
        if (mainScript.gameState != GameState.GameOver)
        {
            if (moveleft)
            {
                moveRight = false;
                moveStraight = false;
                // MoveTowards with Time.deltaTime moves the value by at most 1 unit per second.
                // Reaching 40 from 0 would take 40 s, so a 6 s left phase ends near x=6.
                Offset.x = Mathf.MoveTowards(Offset.x, 40f, Time.deltaTime);
                foreach (Material material in Mats)
                {
                    material.SetVector("_QOffset", Offset);
                    // Left bending sets _Dist to 50 and right bending sets it to 40; straight, up
                    // and down keep whatever value was last set.
                    material.SetFloat("_Dist", 50f);
                }
            }
            else if (moveRight)
            {
                moveleft = false;
                moveStraight = false;
                Offset.x = Mathf.MoveTowards(Offset.x, -40f, Time.deltaTime);
                foreach (Material material in Mats)
                {
                    material.SetVector("_QOffset", Offset);
                    material.SetFloat("_Dist", 40f);
                }
            }
            else if (moveStraight)
            {
                moveleft = false;
                moveRight = false;
                Offset.x = Mathf.MoveTowards(Offset.x, 0f, Time.deltaTime);
                foreach (Material material in Mats)
                {
                    material.SetVector("_QOffset", Offset);
                }
            }
            else if (moveUp)
            {
                moveDown = false;
                moveleft = false;
                moveRight = false;
                Offset.y = Mathf.MoveTowards(Offset.y, 10f, Time.deltaTime);
                foreach (Material material in Mats)
                {
                    material.SetVector("_QOffset", Offset);
                }
            }
            else if (moveDown)
            {
                moveUp = false;
                moveleft = false;
                moveRight = false;
                Offset.y = Mathf.MoveTowards(Offset.y, -10f, Time.deltaTime);
                foreach (Material material in Mats)
                {
                    material.SetVector("_QOffset", Offset);
                }
            }
        }
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// Sets linear white fog from startDistance (100) to 280. Unity's linear mode ignores
    /// fogDensity.
    /// </summary>
    private void AddFog()
    {
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = startDistance;
        RenderSettings.fogEndDistance = 280f;
        RenderSettings.fogColor = Color.white;
        RenderSettings.fogDensity = 1f;
    }

    private void RemoveFog()
    {
        RenderSettings.fog = false;
    }

    /// <summary>
    /// One cycle takes 37 s: 6 s with no flag (the offset holds), 6 s left, 20 s straight, then 5 s
    /// right. The state is checked only between cycles, so a cycle already under way finishes.
    /// Traced from x=0, the left phase reaches 6, straight returns it to 0, and right ends at -5.
    /// </summary>
    private IEnumerator MakePathCurve()
    {
        moveleft = false;
        moveRight = false;
        moveStraight = false;
        while (mainScript.gameState == GameState.GameRunning)
        {
            yield return new WaitForSeconds(6f);
            moveleft = true;
            yield return new WaitForSeconds(6f);
            moveleft = false;
            moveStraight = true;
            yield return new WaitForSeconds(20f);
            moveStraight = false;
            moveRight = true;
            yield return new WaitForSeconds(5f);
            moveRight = false;
        }
    }
}
