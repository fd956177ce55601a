// Stand-in for the game: the classes and members that the plug-ins patch or read. The patched
// methods do no more than the plug-ins rely on, and are never inlined, so the patches reach them.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class TerminalNode : ScriptableObject
{
    public string displayText = "";
}

public class TerminalNodesList
{
    public List<TerminalNode> specialNodes = new List<TerminalNode>();
}

public class Terminal : MonoBehaviour
{
    public TerminalNodesList terminalNodes = new TerminalNodesList();
    // The text the terminal's screen shows.
    public string currentText = "";

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadNewNode(TerminalNode node)
    {
        currentText = TextPostProcess(node.displayText, node);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string TextPostProcess(string modifiedDisplayText, TerminalNode node)
    {
        return modifiedDisplayText;
    }
}

public class HUDManager : MonoBehaviour
{
    public static HUDManager Instance;

    public TextMeshProUGUI loadingText = new TextMeshProUGUI();
    public TextMeshProUGUI weightCounter = new TextMeshProUGUI();
    public TextMeshProUGUI clockNumber = new TextMeshProUGUI();

    public HUDManager()
    {
        Instance = this;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetClock(float timeNormalized, float numberOfHours)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}

public class StartOfRound : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SceneManager_OnLoadComplete1()
    {
    }
}

public class PlayerController : MonoBehaviour
{
    public float carryWeight = 1f;
}

public class GameNetworkManager : MonoBehaviour
{
    public static GameNetworkManager Instance;

    public PlayerController localPlayerController;

    public GameNetworkManager()
    {
        Instance = this;
    }
}
