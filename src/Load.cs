using System;

/// <summary>
/// One save slot. Saving and loading are not written yet.
/// </summary>
[Serializable]
public class Load
{
}
