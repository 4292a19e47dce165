using UnityEngine;

/// <summary>
/// Inspector marker for fields that are filled at run time; it has no behaviour of its own.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute
{
}
