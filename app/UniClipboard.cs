using UnityEngine;

public class UniClipboard
{

    static IBoard _board;
    /// <summary>
    /// Created on first use: an AndroidBoard on Android, the EditorBoard anywhere else.
    /// </summary>
    static IBoard board
    {
        get
        {
            if (_board == null)
            {
                _board = Application.platform == RuntimePlatform.Android ? (IBoard)new AndroidBoard() : new EditorBoard();
            }
            return _board;
        }
    }

    public static void SetText(string str)
    {
        Debug.Log("SetText");
        board.SetText(str);
    }

    public static string GetText()
    {
        return board.GetText();
    }
}

class EditorBoard : IBoard
{

    public void SetText(string str)
    {
        GUIUtility.systemCopyBuffer = str;
    }

    public string GetText()
    {
        return GUIUtility.systemCopyBuffer;
    }
}

class AndroidBoard : IBoard
{

    /// <summary>
    /// Loaded when the board is first created; both calls go to static Java methods on this class.
    /// </summary>
    AndroidJavaClass cb = new AndroidJavaClass("jp.ne.donuts.uniclipboard.Clipboard");
    public void SetText(string str)
    {
        // Writes the copied text itself to the log.
        Debug.Log("Set Text At AndroidBoard: " + str);
        cb.CallStatic("setText", str);
    }

    public string GetText()
    {
        return cb.CallStatic<string>("getText");
    }
}

/// <summary>
/// A clipboard: UniClipboard picks the one for the platform it runs on.
/// </summary>
internal interface IBoard
{
    /// <summary>
    /// Puts the text on the clipboard.
    /// </summary>
    void SetText(string str);

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <returns>the text on the clipboard</returns>
    string GetText();
}
