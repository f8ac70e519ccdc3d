/*
 * Holds three match type codes as static integers, numbered 1, 2 and 3.
 */
using System.Net.Sockets;
using UnityEngine;

/* 매치 타입 선언 */
class Tfmt
{
    public static int Afmt = 1;
    public static int Bfmt = 2;
    public static int Cfmt = 3;
}
