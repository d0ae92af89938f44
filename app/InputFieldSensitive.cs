/*
 * Gives keyboard focus to the linked input field when clickOn is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InputFieldSensitive : MonoBehaviour
{
    public InputField inputField;

    public void clickOn()
    {
        inputField.Select();
    }
}
