/*
 * Shows the off sprite at start and the on sprite once the mouse hovers, never switching back.
 */
using UnityEngine;

public class ActiveButtonScript : MonoBehaviour
{
   public Sprite on;
   public Sprite off;

   void Start()
   {
      this.GetComponent<SpriteRenderer>().sprite = off;
   }

   private void OnMouseEnter()
   {
     this.GetComponent<SpriteRenderer>().sprite = on; 
   }
}
