/*
 * Runs the level's money bar, its stars and the dustbin charge. Each frame it sets the bar fill to
 * current cash divided by the level's maximum money. It then shows or hides three stars whose
 * thresholds depend on the selected level. It also watches DataManager.isDustbinAnim, raised when
 * a drink is thrown away, and adds the number in the charge text to the dustbin_charges total in
 * PlayerPrefs.
 */
using UnityEngine;
using System;

public class dusbin_charges_fifth : MonoBehaviour
{

    int charge_amount;
    GameObject current_cash;

    GameObject charge;
    GameObject barFill;
    float barFill_value;

    float initial_BarValue;


    /// <summary>
    /// Objects are looked up again on each enable, and the charge label starts hidden.
    /// </summary>
    void OnEnable()
    {

        barFill = GameObject.Find("BarFill");
        current_cash = GameObject.Find("current_cash");

        charge = transform.FindChild("charge").gameObject;
        charge.SetActive(false);


    }


    void Update()
    {


        if (DataManager.isDustbinAnim)
        {

            // Clearing the flag first means each throw is charged once, even though Update runs
            // every frame.
            DataManager.isDustbinAnim = false;

            NewSoundController.Static.Play_dustbinThrow();

            // Convert.ToInt32 throws on text that is not a whole number; drinksFunctionality_fifth
            // writes "5" before raising the flag.
            charge_amount = Convert.ToInt32(charge.GetComponent<GUIText>().text);

            PlayerPrefs.SetInt("dustbin_charges", PlayerPrefs.GetInt("dustbin_charges") + charge_amount);
        }

        fillBarFunction();

    }




    void fillBarFunction()
    {
        // This is float division: 150 cash against a maximum of 300 gives 0.5. A zero maximum
        // yields infinity or NaN instead of an exception.
        barFill_value = (float)onCashClick_fifth.currentCashAmount / DataManager.levelMaximumMoney;
        barFill.GetComponent<UI2DSprite>().fillAmount = barFill_value;
        star_active();
    }

    void star_active()
    {
        // Levels up to 5 use thresholds 0.5, 0.7 and 0.9; levels 6 to 35 use 0.6, 0.7 and 0.9;
        // levels above 35 use 0.7, 0.8 and 0.95. Each star is set on or off every frame, so
        // falling below a threshold hides it again. At level 40, a fill of 0.82 shows two stars.
        if (level_fifth.selected_level <= 5)
        {
            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .5f)
            {
                barFill.transform.FindChild("star1/str1/str1").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star1/str1/str1").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .7f)
            {
                barFill.transform.FindChild("star1/str2/str2").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star1/str2/str2").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .9f)
            {
                barFill.transform.FindChild("star1/str3/str3").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star1/str3/str3").gameObject.SetActive(false);
            }
        }

        else if (level_fifth.selected_level > 5 && level_fifth.selected_level <= 35)
        {

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .6f)
            {
                barFill.transform.FindChild("star2/str1/str1").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star2/str1/str1").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .7f)
            {
                barFill.transform.FindChild("star2/str2/str2").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star2/str2/str2").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .9f)
            {
                barFill.transform.FindChild("star2/str3/str3").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star2/str3/str3").gameObject.SetActive(false);
            }

        }

        else if (level_fifth.selected_level > 35)
        {

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .7f)
            {
                barFill.transform.FindChild("star3/str1/str1").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star3/str1/str1").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .8f)
            {
                barFill.transform.FindChild("star3/str2/str2").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star3/str2/str2").gameObject.SetActive(false);
            }

            if (barFill.GetComponent<UI2DSprite>().fillAmount >= .95f)
            {
                barFill.transform.FindChild("star3/str3/str3").gameObject.SetActive(true);
            }
            else
            {
                barFill.transform.FindChild("star3/str3/str3").gameObject.SetActive(false);
            }

        }



    }






}
