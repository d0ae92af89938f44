// Stand-in for the Branch deep-link service and its SDK, which is not rebuilt: a plain stand-in
// that logs what the app asks of it.
using UnityEngine;

public static class Branch
{
    public static void logout() => Debug.Log("Branch: logout");
}
