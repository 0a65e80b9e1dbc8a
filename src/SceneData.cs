using System;
using System.Collections.Generic;

/// <summary>
/// A scene id such as "203" and the object cards that the result table places in it.
/// </summary>
[Serializable]
public class SceneData
{
    public string SceneID;
    public List<string> SceneCard;
}
