/*
 * At startup it fetches the batting orders of teams teamId1 and teamId2 (2 by default) from the
 * squad manager and writes eleven names from each into two Text lists. It also sets both logo
 * images from the assigned sprites and shows each team's name, looked up from country 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadPlayerNameShow : MonoBehaviour {
    public Text[] firstSquadNames;
    public Text[] secondSquadNames;
    public Text nameOfSquade1;
    public Text nameOfSquade2;
    public int teamId1;
    public int teamId2 = 2;
    public Sprite team1logo;
    public Sprite team2logo;
    public Image team1LogoImage;
    public Image team2LogoImage;
    // Use this for initialization
    void Start() {

        CC.Player[] batsmenTeam1 = DataManager.instance.squadManager.GetBattingOrder(teamId1);
        CC.Player[] batsmenTeam2 = DataManager.instance.squadManager.GetBattingOrder(teamId2);


        // Fixed at eleven, so both batting orders and both name arrays need at least eleven
        // entries or the loop throws.
        for (int i = 0; i < 11; i++) {
            firstSquadNames[i].text = batsmenTeam1[i].name;
            secondSquadNames[i].text = batsmenTeam2[i].name;
        }
        team1LogoImage.sprite = team1logo;
        team2LogoImage.sprite = team2logo;
        nameOfSquade1.text = DataManager.instance.countryManager.getCountry(0).getTeamName(teamId1);
        nameOfSquade2.text = DataManager.instance.countryManager.getCountry(0).getTeamName(teamId2);


    }

    // Update is called once per frame
    void Update() {

    }
}
