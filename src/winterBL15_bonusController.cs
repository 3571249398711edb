/*
 * A touchable bonus: touching it adds timeAdd seconds to the level-15 match through the main
 * controller, plays the clock sound and destroys the bonus, and if the main object has no
 * winterBL15_main nothing happens.
 */
using UnityEngine;

public class winterBL15_bonusController:touchableItem {

    public int timeAdd = 5;

    protected override void touchDown (){
        GameObject obj = GameObject.Find("winter-bonus-level-15");
        winterBL15_main main1 = obj.GetComponent<winterBL15_main>();
        if (main1 == null){
            return;
        }
        main1.IncreaseTime(timeAdd);

        bgMusicController.instance.PlayEffect(AudioEffect_.effect_activateBonusBlueClock);
        Destroy(gameObject);
    }
}
