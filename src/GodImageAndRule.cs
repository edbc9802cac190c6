/*
 * Shows the picture and rule text for one chosen god at a time. Each public selector plays the
 * shared click sound, hides every image and rule object through CloseAll, and then activates only
 * its own pair. After any selector runs, that god's image and rule are the only ones of these
 * twenty-two objects left active. The selectors share no state beyond the objects themselves, so
 * they can be called in any order.
 */
using UnityEngine;

public class GodImageAndRule : MonoBehaviour
{
    /// <summary>
    /// Click sound that every selector plays before the panels change.
    /// </summary>
    public AudioSource button;
    /// <summary>
    /// One image object per god, paired with the rule object of the same prefix below; a selector
    /// always toggles both together.
    /// </summary>
    public GameObject NogodImge;
    public GameObject ApolloImge;
    public GameObject AitemisImge;
    public GameObject AthenaImge;
    public GameObject AtlasImge;
    public GameObject DemeteImge;
    public GameObject HephaestusImge;
    public GameObject HeimesImge;
    public GameObject MinotauiImge;
    public GameObject PanImge;
    public GameObject PiometheusImge;

    public GameObject NogodRule;
    public GameObject ApolloRule;
    public GameObject AitemisRule;
    public GameObject AthenaRule;
    public GameObject AtlasRule;
    public GameObject DemeteRule;
    public GameObject HephaestusRule;
    public GameObject HeimesRule;
    public GameObject MinotauiRule;
    public GameObject PanRule;
    public GameObject PiometheusRule;

    //关闭所有
    private void CloseAll()
    {
        // Turns off every image and then every rule, clearing the previous choice; all twenty-two
        // references must be assigned for this to complete.
        NogodImge.SetActive(false);
        ApolloImge.SetActive(false);
        AitemisImge.SetActive(false);
        AthenaImge.SetActive(false);
        AtlasImge.SetActive(false);
        DemeteImge.SetActive(false);
        HephaestusImge.SetActive(false);
        HeimesImge.SetActive(false);
        MinotauiImge.SetActive(false);
        PanImge.SetActive(false);
        PiometheusImge.SetActive(false);
        NogodRule.SetActive(false);
        ApolloRule.SetActive(false);
        AitemisRule.SetActive(false);
        AthenaRule.SetActive(false);
        AtlasRule.SetActive(false);
        DemeteRule.SetActive(false);
        HephaestusRule.SetActive(false);
        HeimesRule.SetActive(false);
        MinotauiRule.SetActive(false);
        PanRule.SetActive(false);
        PiometheusRule.SetActive(false);
    }

    /// <summary>
    /// Hiding first and then showing matters: with the steps swapped, CloseAll would turn the
    /// chosen pair back off and nothing would be shown.
    /// </summary>
    public void NoGod()
    {
        button.Play();
        CloseAll();
        NogodImge.SetActive(true);
        NogodRule.SetActive(true);
    }
    public void Apollo()
    {
        button.Play();
        CloseAll();
        ApolloImge.SetActive(true);
        ApolloRule.SetActive(true);
    }
    public void Aitemis()
    {
        button.Play();
        CloseAll();
        AitemisImge.SetActive(true);
        AitemisRule.SetActive(true);
    }
    public void Athena()
    {
        button.Play();
        CloseAll();
        AthenaImge.SetActive(true);
        AthenaRule.SetActive(true);
    }
    public void Atlas()
    {
        button.Play();
        CloseAll();
        AtlasImge.SetActive(true);
        AtlasRule.SetActive(true);
    }
    public void Demete()
    {
        button.Play();
        CloseAll();
        DemeteImge.SetActive(true);
        DemeteRule.SetActive(true);
    }
    public void Hephaestus()
    {
        button.Play();
        CloseAll();
        HephaestusImge.SetActive(true);
        HephaestusRule.SetActive(true);
    }
    public void Heimes()
    {
        button.Play();
        CloseAll();
        HeimesImge.SetActive(true);
        HeimesRule.SetActive(true);
    }
    public void Minotaui()
    {
        button.Play();
        CloseAll();
        MinotauiImge.SetActive(true);
        MinotauiRule.SetActive(true);
    }
    public void Pan()
    {
        button.Play();
        CloseAll();
        PanImge.SetActive(true);
        PanRule.SetActive(true);
    }
    public void Piometheus()
    {
        button.Play();
        CloseAll();
        PiometheusImge.SetActive(true);
        PiometheusRule.SetActive(true);
    }
}
