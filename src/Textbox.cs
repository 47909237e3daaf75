/*
 * Shows a list of lines one at a time in a single scene-persistent box, revealing characters at
 * Scrollspeed per second. Open stores the list and resets all state. Update loads the current line
 * and reveals one character per tick through OnTick. Space either finishes the line at once or
 * moves to the next line, and after the last line the box closes. Lines may carry %w, %b or %r to
 * change the box colour.
 */
using UnityEngine;

public class Textbox : MonoBehaviour {

    public static int Scrollspeed = 4;

    private static Textbox m_Instance;
    /// <summary>
    /// The part of the current line revealed so far; it is what the box displays.
    /// </summary>
    private string Text = string.Empty;

    private bool Opened;

    private string[] List;
    private float tick;

    private int Index;
    private int TextIndex;
    private string CurrentLine;
    private bool NextKey;
    private Color color = Color.blue;

    /// <summary>
    /// Creates a Textbox GameObject on first use; Awake then records it and keeps it across scene
    /// loads.
    /// </summary>
    private static Textbox Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GameObject("Textbox").AddComponent<Textbox>();
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
        m_Instance = this;
    }

    void Start()
    {
        Text = string.Empty;
        tick = 0;
    }

    /// <summary>
    /// Replaces any list already open and starts again from its first line in blue.
    /// </summary>
    public static void Open(string[] TextList) {
        Instance.List = TextList;
        Instance.Index = 0;
        Instance.tick = 0;
        Instance.Text = string.Empty;
        Instance.TextIndex = 0;
        Instance.CurrentLine = string.Empty;
        Instance.color = Color.blue;
        Instance.Opened = true;

    }

    public static bool isOpen() {
        return Instance.Opened;
    }

    void CloseBox() {
        Index = 0;
        tick = 0;
        TextIndex = 0;
        CurrentLine = string.Empty;
        Opened = false;

    }

    /// <summary>
    /// Moves to the next line or closes after the last one; a close keeps Text, but Open clears it.
    /// </summary>
    void NextIndex() {
        if (Index + 1 < List.Length)
        {
            TextIndex = 0;
            Text = string.Empty;
            Index += 1;
        }
        else {
            CloseBox();
        }
    }

    /// <summary>
    /// A "%" pair is consumed without display; only w, b and r set the box colour.
    /// </summary>
    void OnTick() {
        if (TextIndex < CurrentLine.Length)
        {
            // A % at the very end of a line has no pair, so it is shown as a normal character.
            if (CurrentLine[TextIndex] == '%' && TextIndex + 1 < CurrentLine.Length)
            {
                if (CurrentLine[TextIndex + 1] == 'w')
                {
                    color = Color.white;
                }
                if (CurrentLine[TextIndex + 1] == 'b')
                {
                    color = Color.blue;
                }
                if (CurrentLine[TextIndex + 1] == 'r')
                {
                    color = Color.red;
                }
                TextIndex += 2;
            }
            // After a colour pair, the next character is shown in the same tick. So "Kap%rpa"
            // reveals K, a, p, then p, then a, giving "Kappa".
            if (TextIndex < CurrentLine.Length) {
                Text += CurrentLine[TextIndex];
                TextIndex += 1;
            }
        }
    }

    void Update()
    {
        if (Opened)
        {
            NextKey = Input.GetKeyDown(KeyCode.Space);
            if (NextKey)
            {
                if (TextIndex < CurrentLine.Length)
                {
                    // Completes through OnTick so colour codes stay hidden.
                    while (TextIndex < CurrentLine.Length) OnTick();
                }
                else {
                    NextIndex();
                }
            }
            // Loaded after the Space check, so a line selected by NextIndex is in place before
            // this frame's tick.
            CurrentLine = List[Index];
            // One character per 1/Scrollspeed seconds; Scrollspeed 4 gives 0.25 s per character.
            if (tick + Scrollspeed * Time.deltaTime < 1.0f)
            {
                tick = tick + Scrollspeed * Time.deltaTime;
            }
            else {
                tick = 0;
                OnTick();
            }
        }
        
    }

    void OnGUI()
    {
        if (Opened) {
            GUI.color = color;
            // A fixed 128×48 box at (32, 32); long text is not wrapped to a larger size.
            GUI.Box(new Rect(32, 32, 128, 48), Text);
        }
    }
}
