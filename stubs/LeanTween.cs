// Plain stand-in of LeanTween: fades are the renderer's and are not drawn, so alpha only says what it fades.
using UnityEngine;

public static class LeanTween
{
    public static void init() { }

    public static void alpha(GameObject gameObject, float to, float time) => System.Console.WriteLine($"{gameObject.name} fades to {to} in {time} s");
}
