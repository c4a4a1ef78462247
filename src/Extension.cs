using UnityEngine;

public class Extension
{

    //스크립트 파일
    public const string SCRIPT = ".cs";

}
