using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One shared fade kept across loads: covers the screen in a colour over fadeOutTime, loads the
/// level, then uncovers it over fadeInTime. A call while a fade runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour {

    private static AutoFade m_Instance;
    private Texture2D m_Texture;

    private bool m_Fading;
    private bool m_Loaded;
    private float m_Alpha;
    private int m_Level;
    private float m_FadeOutTime;
    private float m_FadeInTime;
    private Color m_Color;

    /// <summary>
    /// Created on demand, like Textbox.
    /// </summary>
    private static AutoFade Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GameObject("AutoFade").AddComponent<AutoFade>();
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
        m_Instance = this;
        m_Texture = new Texture2D(1, 1);
    }

    public static void LoadLevel(int level, float fadeOutTime, float fadeInTime, Color color) {
        if (Instance.m_Fading) {
            return;
        }
        Instance.m_Level = level;
        Instance.m_FadeOutTime = fadeOutTime;
        Instance.m_FadeInTime = fadeInTime;
        Instance.m_Color = color;
        Instance.m_Alpha = 0;
        Instance.m_Loaded = false;
        Instance.m_Fading = true;
    }

    void Update()
    {
        if (!m_Fading) {
            return;
        }
        if (!m_Loaded) {
            // A time of 0 gives an infinite step, so the fade is done at once.
            m_Alpha = Mathf.Clamp01(m_Alpha + Time.deltaTime / m_FadeOutTime);
            if (m_Alpha == 1) {
                m_Loaded = true;
                SceneManager.LoadScene(m_Level);
            }
        } else {
            m_Alpha = Mathf.Clamp01(m_Alpha - Time.deltaTime / m_FadeInTime);
            if (m_Alpha == 0) {
                m_Fading = false;
            }
        }
    }

    void OnGUI()
    {
        if (m_Fading) {
            GUI.color = new Color(m_Color.r, m_Color.g, m_Color.b, m_Alpha);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_Texture);
        }
    }
}
