/*
 * Tints the attached Image with the player's national team color, taken from the teamColors table
 * by team id.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderColorSetter : MonoBehaviour
{
    Color countryColor;

    void Start()
    {
        countryColor = DataManager.instance.gameObject.GetComponent<CountryColors>().teamColors[DataManager.instance.playerCareer.nationalTeamId];
        SetColor();
    }

    /// <summary>
    /// Applies the cached color, which stays default (0,0,0,0) until Start has run.
    /// </summary>
    public void SetColor()
    {
        GetComponent<Image>().color = countryColor;
    }

    void Update()
    {

    }
}
