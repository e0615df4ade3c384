/*
 * Holds one shared one-second wait that coroutines can yield repeatedly.
 */
using UnityEngine;

public static class RYConstants
{
    public static readonly WaitForSeconds kOneSeconds = new WaitForSeconds(1f);
}
