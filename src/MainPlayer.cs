/*
 * Keeps the player's stats and inventory in one component that is also reachable through static
 * fields, and copies the stat multipliers onto the third-person controller and the life component.
 * Awake and OnEnable both load the saved values and push them to those components. Start caches
 * the static references and schedules periodic saves, and OnDisable saves and unsubscribes. AddExp
 * compares the AchievementsManager level with the local one to award five points for each level
 * gained and to pause the game on the new-level panel.
 */
using UnityEngine;

using UnityStandardAssets.Vehicles.Car;

using System.Linq;

using System;

/// <summary>
/// Player stats, levels and inventory. Experience and level come from AchievementsManager;
/// everything else loads from PlayerPrefs and is saved again every 3 seconds and on disable.
/// </summary>
public class MainPlayer : MonoBehaviour
{

    public bool isHero;
    /// <summary>
    /// Static copy of isHero, refreshed each time a player is enabled.
    /// </summary>
    public static bool isSuperHero;

    /// <summary>
    /// Objects switched on with this player and off when it is disabled. Null entries are skipped.
    /// </summary>
    public GameObject[] gosReference;

    /// <summary>
    /// Reassigned in both Awake and OnEnable, so it points at the player most recently woken or
    /// enabled.
    /// </summary>
    public static MainPlayer instance;

    /// <summary>
    /// Always one more than AchievementsManager.CurrentLvl after a load, so a manager level of 0
    /// shows as level 1.
    /// </summary>
    private int m_level = 1;
    private int m_expirence;
    /// <summary>
    /// Unspent points, increased by 5 for each level gained in AddExp and kept in PlayerPrefs.
    /// </summary>
    private int m_expirencePoints;
    private int m_money;
    private int m_moneyPremium;

    private int m_inventarKnife;
    private int m_inventarDEgal;
    private int m_inventarShotgun;
    private int m_inventarAk47;
    private int m_inventarRPG;
    private int m_inventarPatronsPistol;
    private int m_inventarPatronsShotgun;
    private int m_inventarPatronsVintovka;
    private int m_inventarPatronsRockets;
    private int m_inventarArmor;
    private int m_inventarAids;
    private int m_inventarEnergetics;
    private int m_inventarGrenades;
    private int m_inventarMolotov;

    /// <summary>
    /// Multipliers default to 1. LoadParams clamps speed to 1–2, strength to 1–10, stamina to 1–5
    /// and health to 1–1000, so a missing key, which reads as 0, loads as 1.
    /// </summary>
    private float m_max_speed = 1f;
    private float m_max_strangth = 1f;
    private float m_max_stamina = 1f;
    private float m_max_health = 1f;

    /// <summary>
    /// Assigned in Start and shared statically, so other code can reach the player without a
    /// reference to the instance.
    /// </summary>
    public static Collider m_collider;
    public static Transform m_transform;
    public static GameObject m_gameObject;
    public static CharLife charLife;

    /// <summary>
    /// Appended to every PlayerPrefs key, so "money" is stored as "moneyWhiteMan".
    /// </summary>
    string charName = "WhiteMan";
    public static UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter tpc;

    private void SetRefference(bool state)
    {
        foreach (GameObject item in gosReference)
        {
            if (item) item.SetActive(state);
        }
    }

    public GameObject PanelNewLevel;

    /// <summary>
    /// Read-only. It changes only through AddExp or a load from AchievementsManager.
    /// </summary>
    public int Expirence
    {
        get { return m_expirence; }
    }

    public int Level
    {
        get { return m_level; }
    }

    public int Money
    {
        get { return m_money; }
        set { m_money = value; }
    }

    public int ExpirencePoints
    {
        get { return m_expirencePoints; }
        set { m_expirencePoints = value; }
    }

    public int InventarKnife
    {
        get { return m_inventarKnife; }
        set { m_inventarKnife = value; }
    }
    public int InventarDEgal
    { 
        get { return m_inventarDEgal; }
        set { m_inventarDEgal = value; }
    }
    public int InventarShotgun
    {
        get { return m_inventarShotgun; }
        set { m_inventarShotgun = value; }
    }
    public int InventarAk47
    {
        get { return m_inventarAk47; }
        set { m_inventarAk47 = value; }
    }
    public int InventarRPG
    {
        get { return m_inventarRPG; }
        set { m_inventarRPG = value; }
    }
    public int InventarPatronsPistol
    {
        get { return m_inventarPatronsPistol; }
        set { m_inventarPatronsPistol = value; }
    }
    public int InventarPatronsShotgun
    {
        get { return m_inventarPatronsShotgun; }
        set { m_inventarPatronsShotgun = value; }
    }
    public int InventarPatronsVintovka
    {
        get { return m_inventarPatronsVintovka; }
        set { m_inventarPatronsVintovka = value; }
    }
    public int InventarPatronsRockets
    {
        get { return m_inventarPatronsRockets; }
        set { m_inventarPatronsRockets = value; }
    }
    public int InventarArmor
    {
        get { return m_inventarArmor; }
        set { m_inventarArmor = value; }
    }
    public int InventarAids
    {
        get { return m_inventarAids; }
        set { m_inventarAids = value; }
    }
    public int InventarEnergetics
    {
        get { return m_inventarEnergetics; }
        set { m_inventarEnergetics = value; }
    }
    public int InventarGrenades
    {
        get { return m_inventarGrenades; }
        set { m_inventarGrenades = value; }
    }
    public int InventarMolotov
    {
        get { return m_inventarMolotov; }
        set { m_inventarMolotov = value; }
    }
    /// <summary>
    /// Unlike Awake, the stat setters write through to tpc or charLife without a null check, so
    /// those components must exist. The setters do not clamp; clamping happens only in LoadParams.
    /// </summary>
    public float Max_speed
    {
        get { return m_max_speed; }
        set {
                m_max_speed = value;
                tpc.m_AnimSpeedMultiplier = m_max_speed;
            }
    }
    public float Max_strangth
    {
        get { return m_max_strangth; }
        set {
                m_max_strangth = value;
                tpc.strangthParam = m_max_strangth;
        }
    }
    public float Max_stamina
    {
        get { return m_max_stamina; }
        set
        {
            m_max_stamina = value;
            tpc.staminaParam = m_max_stamina;
        }
    }
    /// <summary>
    /// Setting this refills life to value × 100, so 2.5 gives 250 lifes.
    /// </summary>
    public float Max_health
    {
        get { return m_max_health; }
        set
        {
            m_max_health = value;
            charLife.lifes = m_max_health * 100f;
        }
    }

    /// <summary>
    /// The first save runs 10 seconds after Start and then every 3 seconds. InvokeRepeating finds
    /// the method by the string name.
    /// </summary>
    void Start () 	
	{
        m_collider = GetComponent<Collider>();
        m_transform = transform;
        m_gameObject = gameObject;
        charLife = GetComponent<CharLife>();
        InvokeRepeating("SaveParams", 10f, 3f);
    }

    void Awake ()
    {
        instance = this;
        tpc = GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>();
        charLife = GetComponent<CharLife>();
        // Loading happens in Awake and again in OnEnable; OnDisable saves first, so re-enabling the
        // player keeps every value.
        LoadParams();

        // The loaded multipliers reach movement and life only through these copies, because
        // LoadParams sets the fields directly and skips the setters.
        if (tpc)
        {
            tpc.staminaParam = m_max_stamina;
            tpc.strangthParam = m_max_strangth;
            tpc.m_AnimSpeedMultiplier = m_max_speed;
        }

        if (charLife) charLife.lifes = m_max_health * 100f;
	}


    /// <summary>
    /// Scheduled one second after each enable to turn physics back on for the body.
    /// </summary>
    void DisableKinematic()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// Repeats Awake's loading so that changes saved while the player was disabled are picked up.
    /// The level-up subscription here pairs with the removal in OnDisable.
    /// </summary>
    private void OnEnable()
    {
        SetRefference(true);
        Invoke("DisableKinematic", 1f);
        instance = this;
        isSuperHero = isHero;
        tpc = GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>();
        charLife = GetComponent<CharLife>();
        LoadParams();

        if (tpc)
        {
            tpc.staminaParam = m_max_stamina;
            tpc.strangthParam = m_max_strangth;
            tpc.m_AnimSpeedMultiplier = m_max_speed;
        }

        if (charLife) {
            charLife.lifes = m_max_health * 100f;
        }
        AchievementsManager.OnLevelUp += AchievementsManager_OnLevelUp;
    }

    private void OnDisable()
    {
        SetRefference(false);
        // Saving here keeps the state current for the load in the next OnEnable.
        SaveParams();
        AchievementsManager.OnLevelUp -= AchievementsManager_OnLevelUp;
    }

    public bool isDebug;
    void Update()
    {
        // Debug shortcut: the O key adds 500 experience.
        if (isDebug && Input.GetKeyDown(KeyCode.O))
        {
            AddExp(500);
        }
    }

    /// <summary>
    /// Calls AddExp(0) to bring the local level and experience in line with the manager without
    /// adding experience.
    /// </summary>
    private void AchievementsManager_OnLevelUp(int level)
    {
        AddExp(0);
    }

    /// <summary>
    /// Adds experience through the manager, then works out the levels gained since the last sync.
    /// For example, with m_level 3 and a manager level of 4, lvls = 4 + 1 − 3 = 2, which adds 10
    /// points and sets m_level to 5. Math.Max keeps lvls at zero if the manager level is lower than
    /// the local one.
    /// </summary>
    public void AddExp(int count)
    {
        AchievementsManager.AddXP(count);

        // The shown gain is the difference from the cached value, so it also counts experience
        // added elsewhere since the last sync.
        count = AchievementsManager.CurrentXP - m_expirence;
        m_expirence = AchievementsManager.CurrentXP;
        int lvls = Math.Max(AchievementsManager.CurrentLvl + 1 - m_level, 0);
        if (lvls > 0)
        {
            m_expirencePoints = m_expirencePoints + lvls*5;
            m_level = AchievementsManager.CurrentLvl + 1;
            PanelNewLevel.SetActive(true);
            // Time stays stopped after this; nothing in this class sets timeScale back.
            Time.timeScale = 0;
        }

        ShowAddedExp.inst.ShowAddedExpText(count);
    }

    /// <summary>
    /// Experience and level come from AchievementsManager, not from the "expirence" and "level"
    /// keys that SaveParams writes. Any integer key that is missing loads as 0.
    /// </summary>
    void LoadParams()
    {
        m_expirence = AchievementsManager.CurrentXP;
        m_level = AchievementsManager.CurrentLvl + 1;
        
        // Keeps experience between 0 and 2,000,000,000.
        m_expirence = Mathf.Clamp(m_expirence, 0, 2000000000);

        m_max_speed = Mathf.Clamp(PlayerPrefs.GetFloat("max_speed" + charName), 1, 2);
        m_max_strangth = Mathf.Clamp(PlayerPrefs.GetFloat("max_strangth" + charName), 1, 10);
        m_max_stamina = Mathf.Clamp(PlayerPrefs.GetFloat("max_stamina" + charName), 1, 5);
        m_max_health = Mathf.Clamp(PlayerPrefs.GetFloat("max_health" + charName), 1, 1000);

        m_expirencePoints = PlayerPrefs.GetInt("expirencePoints" + charName);

        m_money = PlayerPrefs.GetInt("money" + charName);
        m_moneyPremium = PlayerPrefs.GetInt("moneyPremium" + charName);

        m_inventarKnife = PlayerPrefs.GetInt("inventarKnife" + charName);
        m_inventarDEgal = PlayerPrefs.GetInt("inventarDEgal" + charName);
        m_inventarShotgun = PlayerPrefs.GetInt("inventarShotgun" + charName);
        m_inventarAk47 = PlayerPrefs.GetInt("inventarAk47" + charName);
        m_inventarRPG = PlayerPrefs.GetInt("inventarRPG" + charName);
        m_inventarPatronsPistol = PlayerPrefs.GetInt("inventarPatronsPistol" + charName);
        m_inventarPatronsShotgun = PlayerPrefs.GetInt("inventarPatronsShotgun" + charName);
        m_inventarPatronsVintovka = PlayerPrefs.GetInt("inventarPatronsVintovka" + charName);
        m_inventarPatronsRockets = PlayerPrefs.GetInt("inventarPatronsRockets" + charName);
        m_inventarArmor = PlayerPrefs.GetInt("inventarArmor" + charName);
        m_inventarAids = PlayerPrefs.GetInt("inventarAids" + charName);
        m_inventarEnergetics = PlayerPrefs.GetInt("inventarEnergetics" + charName);
        m_inventarGrenades = PlayerPrefs.GetInt("inventarGrenades" + charName);
        m_inventarMolotov = PlayerPrefs.GetInt("inventarMolotov" + charName);
        
    }

    /// <summary>
    /// Writes every persisted field under its charName-suffixed key. The key names must match those
    /// read in LoadParams.
    /// </summary>
    void SaveParams ()
    {
        PlayerPrefs.SetInt("expirence" + charName, m_expirence);
        PlayerPrefs.SetInt("expirencePoints" + charName, m_expirencePoints);
        PlayerPrefs.SetInt("level" + charName, m_level);

        PlayerPrefs.SetInt("money" + charName, m_money);
        PlayerPrefs.SetInt("moneyPremium" + charName, m_moneyPremium);

        PlayerPrefs.SetInt("inventarKnife" + charName, m_inventarKnife);
        PlayerPrefs.SetInt("inventarDEgal" + charName, m_inventarDEgal);
        PlayerPrefs.SetInt("inventarShotgun" + charName, m_inventarShotgun);
        PlayerPrefs.SetInt("inventarAk47" + charName, m_inventarAk47);
        PlayerPrefs.SetInt("inventarRPG" + charName, m_inventarRPG);
        PlayerPrefs.SetInt("inventarPatronsPistol" + charName, m_inventarPatronsPistol);
        PlayerPrefs.SetInt("inventarPatronsShotgun" + charName, m_inventarPatronsShotgun);
        PlayerPrefs.SetInt("inventarPatronsVintovka" + charName, m_inventarPatronsVintovka);
        PlayerPrefs.SetInt("inventarPatronsRockets" + charName, m_inventarPatronsRockets);
        PlayerPrefs.SetInt("inventarArmor" + charName, m_inventarArmor);
        PlayerPrefs.SetInt("inventarAids" + charName, m_inventarAids);
        PlayerPrefs.SetInt("inventarEnergetics" + charName, m_inventarEnergetics);
        PlayerPrefs.SetInt("inventarGrenades" + charName, m_inventarGrenades);
        PlayerPrefs.SetInt("inventarMolotov" + charName, m_inventarMolotov);

        PlayerPrefs.SetFloat("max_speed" + charName, m_max_speed);
        PlayerPrefs.SetFloat("max_strangth" + charName, m_max_strangth);
        PlayerPrefs.SetFloat("max_stamina" + charName, m_max_stamina);
        PlayerPrefs.SetFloat("max_health" + charName, m_max_health);
    }

    
}
