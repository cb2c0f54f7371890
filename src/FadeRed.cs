/*
 * Shows a colored overlay Image at full intensity when StartFade is called. Only while the game is
 * in Play state, it then lowers the alpha by speed per second until the alpha drops below zero,
 * where it is pinned at 0 and the fade stops. Calling StartFade again mid-fade restarts from
 * intensity.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeRed : MonoBehaviour
{
    public Color color;
    public bool on;
    public float intensity;
    GameManager gm;
    PlayerController pl;
    public float speed;
    float alpha;
    void Awake()
    {
        alpha = 0f;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        pl = GameObject.Find("GameManager").GetComponent<PlayerController>();
    }

    public void StartFade()
    {
        GetComponent<Image>().color = new Color(color.r,color.g,color.b,intensity);
        alpha = intensity;
        on = true;
    }

    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            if (on)
            {
                alpha -= Time.deltaTime*speed;
                GetComponent<Image>().color = new Color(color.r, color.g, color.b, alpha);

                if (alpha < 0.0f)
                {
                    GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0);
                    on = false;
                }
            }
        }
    }
}
