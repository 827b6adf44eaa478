using UnityEngine;

[System.Serializable]
public class LoadPlayer : MonoBehaviour
{

    public GameObject jugador1_prefab;
    public GUIStyle dialogStyle;

    private GameObject player = null;
    private GameObject playerStats;
    private HealthBar playerStatsScript;

    // float to count the time for a dialog to be shown on screen.
    private float dialogTime;
    // The damage hint shows until dialogTime reaches 300, then not again in this level.
    private bool dialogTwoActive = true;

    void Start()
    {
        Instantiate(jugador1_prefab, transform.position, transform.rotation);
        // The spawned copy is found again by tag, so the prefab must be tagged Player.
        player = GameObject.FindGameObjectWithTag("Player");

        playerStats = GameObject.Find("HealthBar");
        // A HealthBar object with a HealthBar component must be in the scene when this starts.
        playerStatsScript = (HealthBar)playerStats.GetComponent(typeof(HealthBar));

        dialogTime = 0;
    }

    void Update()
    {
    }

    // Show dialogs on screen
    void OnGUI()
    {
        int health = HealthBar.playerEnergy;
        int money = HealthBar.playerMoney;
        // Counts from each level load, so the intro shows for its first 7 seconds.
        float timePlaying = Time.timeSinceLevelLoad;

        // refind player if null;
        if (!player)
            player = GameObject.FindGameObjectWithTag("Player");

        Vector3 playerPos = player.transform.position;

        // define strings and bool flags for the dialogs.
        const string dialog = "Debes llegar al estadio antes de que comience el " +
            "partido!\n La entrada cuesta $10.000 así que deberás recolectar dinero en " +
            "el camino derrotando a los demás hinchas que se dirigen al estadio.";

        const string dialog2 = "Te han hecho daño! Para recuperar tus puntos de vida busca " +
            "las esferas verdes que te entregan energía.";


        // first initial dialog.
        if (timePlaying < 7)
            GUI.Box(new Rect(10, Screen.height - 100, Screen.width - 20, 90), dialog, dialogStyle);

        // second dialog used for when the player loses energy.
        else if ((health < 100) && dialogTwoActive && (dialogTime < 500))
        {
            GUI.Box(new Rect(10, Screen.height - 100, Screen.width - 20, 90), dialog2, dialogStyle);

            // dialogTime counts OnGUI calls, not seconds, and OnGUI may run more than once a
            // frame. At 300 it goes back to 0 and the hint is turned off.
            if (dialogTime >= 300)
            {
                resetDialogTime();
                dialogTwoActive = false;
            }
            else
                dialogTime = dialogTime + 1;

        }

        // dialog for the plaza.
        else if ((playerPos.x > 1210 && playerPos.x < 1430) && (playerPos.z > -4820 && playerPos.z < -4770))
        {
            // Zones are x/z boxes in world units; height is ignored. Earlier branches win, so the
            // intro and damage hints hide them.
            GUI.Box(new Rect(10, Screen.height - 100, Screen.width - 20, 90), "¡Bienvenido a la plaza!", dialogStyle);
        }

        // dialog for the dead end
        else if ((playerPos.x > 1096 && playerPos.x < 1145) && (playerPos.z > -4774 && playerPos.z < -4724))
        {
            GUI.Box(new Rect(10, Screen.height - 100, Screen.width - 20, 90), "Al parecer esta calle no tiene salida :/", dialogStyle);
        }

        // dialog to show once the player reaches the end.
        else if((playerPos.x > 1637 && playerPos.x < 1652) && (playerPos.z > -4684 && playerPos.z < -4654))
        {
            if(money < 10000){
                const string dialog3 = "Hey! La entrada al estadio cuesta $10000 y tú solo tienes ";
                GUI.Box(new Rect(10, Screen.height - 100, Screen.width - 20, 90), dialog3 + money + "\nQuizás deberías ir a darte unas vueltas más.", dialogStyle);
            }
            else{
                // Changes dialogStyle itself, so boxes drawn with it afterwards keep this
                // alignment and padding.
                dialogStyle.alignment = TextAnchor.UpperCenter;
                dialogStyle.padding.top = 30;
                GUI.Box(new Rect(10, Screen.height / 2, Screen.width - 20, 160), "Felicitaciones! Es hora del partido! ", dialogStyle);
                // Sits 100 left of centre and is 170 wide: on an 800-wide screen it spans x 300 to
                // 470.
                if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 70, 170, 40), "Entrar al estadio")){
                    // The scene must be listed in the build settings to load by name.
                    Application.LoadLevel("Stage02_Estadio");
                }

            }
        }
    }

    // funciton to reset the global time to show a certain dialog
    void resetDialogTime()
    {
        dialogTime = 0;
    }
}
