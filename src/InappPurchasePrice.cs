/*
 * At start, fills the label with the text Purchaser.GetPrice returns for type.
 */
using UnityEngine;

public class InappPurchasePrice : MonoBehaviour {

   public int type;
   
   private void Start () {

        GetComponent<UILabel>().text = Purchaser.GetPrice (type);
       
   }
}
