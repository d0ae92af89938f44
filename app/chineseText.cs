/*
 * Swaps ordinary spaces in the attached Text for non-breaking spaces each time its vertices are
 * marked dirty, so wrapping will not break lines there.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class chineseText : MonoBehaviour
{
  public static readonly string no_breaking_space = "\u00A0";
  protected Text text;

  private void Awake()
  {
    this.text = this.GetComponent<Text>();
    this.text.RegisterDirtyVerticesCallback(new UnityEngine.Events.UnityAction(this.OnTextChange));
  }

  public void OnTextChange()
  {
    // Assigning text dirties the vertices again and re-enters this callback, so this check is what
    // ends the loop once no spaces remain.
    if (!this.text.text.Contains(" "))
      return;
    this.text.text = this.text.text.Replace(" ", no_breaking_space);
  }
}
