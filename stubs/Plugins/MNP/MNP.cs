// Stands in for Mobile Native Popups: a native dialog that answers on the next frame with MNP.Choice (yes unless a test set it).
using System;
using UnityEngine;

public enum MNDialogResult { OK_OR_YES, NO }

public static class MNP
{
    public static MNDialogResult Choice = MNDialogResult.OK_OR_YES;

    public static void ShowDialog(string title, string message, string yes, string no, Action<MNDialogResult> onResult)
    {
        Debug.Log($"MNP dialog: {title}: {message} [{yes}/{no}]");
        PluginTicker.After(0, () => onResult(Choice));
    }

    public static void ShowMessage(string message, Action onClose)
    {
        Debug.Log("MNP message: " + message);
        PluginTicker.After(0, () => onClose());
    }
}
