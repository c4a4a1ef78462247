/*
 * Holds one constant: a project-relative folder path under Assets ending with a slash.
 */
using UnityEngine;

public class DirectoryPath
{
    public const string AUTO_CREATING_CONSTANTS = "Assets/Scripts/Constants/AutoCreating/";
}
