// Stand-ins for outside code that is not here: the ControlFreak2 input asset, which passes through
// to the engine stand-in's Input, and the app store's billing, which answers unpaid.
using System;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static Vector2 mousePosition => Input.mousePosition;
        public static float GetAxis(string name) => Input.GetAxis(name);
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
        public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }

    public static class CFCursor
    {
        public static CursorLockMode lockState;
    }
}

public static class Billing
{
    // The store is not here, so nothing is ever paid; only test code sets this.
    public static bool paid;

    public static bool Purchase(string product)
    {
        Console.WriteLine($"Purchase {product}: {(paid ? "paid" : "unpaid")}");
        return paid;
    }
}
