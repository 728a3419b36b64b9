using UnityEngine;
// This C# script can be used to output crash data to a log file within Unity3D projects.
// You can change the output file name within the Unity3D editor itself in the gameobject
// the script is attached to using the variable "saveFile".
using System;
using System.IO;

/// <summary>
/// Appends Error and Exception log entries to saveFile, which is a path relative to the working
/// directory.
/// </summary>
public class ExceptionLogging : MonoBehaviour
{
    private StringWriter logWriter;
    public string saveFile = "Log.txt";

    private void OnEnable()
    {
        // Registered on enable and cleared on disable, so only an active component receives log
        // messages.
        Application.RegisterLogCallback(new Application.LogCallback(ExceptionWriter));
    }

    private void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }

    // Printt to log when an error occurs
    private void ExceptionWriter(string logString, string stackTrace, LogType type)
    {
        switch (type)
        {
            case LogType.Error:
            case LogType.Exception:
                // The file is opened per message in append mode, so each entry adds three lines:
                // type, message, stack trace.
                using (StreamWriter writer = new StreamWriter(new FileStream(saveFile, System.IO.FileMode.Append)))
                {
                    writer.WriteLine(type);
                    writer.WriteLine(logString);
                    writer.WriteLine(stackTrace);
                }
                break;
        }
    }
}
