/*
 * Settings window with sound and music toggles, a Facebook login button, eleven language buttons,
 * link buttons and a build info line. Awake binds the permanent buttons once. OnOpen binds the
 * forum, help and settings buttons and OnClose removes them again, so those three have listeners
 * only while the window is open. Each time the window opens, Init copies the current sound, music,
 * language and login state into the toggles.
 */
using Facebook.Unity;
using Mimenia.SDK;
using Mimenia.SDK.Config;
using Mimenia.SDK.Data;
using Mimenia.SDK.GUI;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.Tools;
using UnityEngine;
using UnityEngine.UI;

public class UISettingsInterface : WindowBase
{
    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private SpriteToggle soundButton;

    [SerializeField]
    private SpriteToggle musicButton;

    [SerializeField]
    private Button facebookButton;

    [SerializeField]
    private Button forumButton;

    [SerializeField]
    private Button helpButton;

    [SerializeField]
    private Button settingsButton;

    [SerializeField]
    private Button rusButton;

    [SerializeField]
    private Button engButton;

    [SerializeField]
    private Button deButton;

    [SerializeField]
    private Button korButton;

    [SerializeField]
    private Button frButton;

    [SerializeField]
    private Button jaButton;

    [SerializeField]
    private Button ptButton;

    [SerializeField]
    private Button chButton;

    [SerializeField]
    private Button itButton;

    [SerializeField]
    private Button esButton;

    [SerializeField]
    private Button thButton;

    [SerializeField]
    private Text infoText;

    protected override void Awake()
    {
        base.Awake();

        // These listeners are added once for the component's lifetime, and OnClose does not remove
        // them.
        this.closeButton.onClick.AddListener(() => { this.Close(); });
        this.facebookButton.onClick.AddListener(() => 
        {
            // Below the required level, the button only shows floating text with that level and
            // leaves the window open.
            if (Player.Current.level < UIMainInterface.MainInterface.FBLevelRequired)
            {
                SoaringText.instance.Init(UIMainInterface.MainInterface.FBLevelRequired, 1f);
                return;
            }

            var st = facebookButton.GetComponent<SpriteToggle>();

            // Logging out updates the sprite at once, but logging in turns it on only when the
            // login callback runs. The window closes straight after in both cases.
            if (SocialManager.facebookLoggedIn)
            {
                SocialManager.FacebookLogout();
                st.Active = false;
            }
            else
            {
                SocialManager.FacebookLogin(() => { st.Active = true; });
            }
            this.Close();
        });

        // Each language button first moves the selection highlight and then switches the game
        // language itself.
        this.engButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.EN);
            Language.SwitchLanguage(LanguageCode.EN);
        });
        this.rusButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.RU);
            Language.SwitchLanguage(LanguageCode.RU);
        });
        this.esButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.ES);
            Language.SwitchLanguage(LanguageCode.ES);
        });
        this.deButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.DE);
            Language.SwitchLanguage(LanguageCode.DE);
        });
        this.korButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.KO);
            Language.SwitchLanguage(LanguageCode.KO);
        });
        this.frButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.FR);
            Language.SwitchLanguage(LanguageCode.FR);
        });
        this.jaButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.JA);
            Language.SwitchLanguage(LanguageCode.JA);
        });
        this.ptButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.PT);
            Language.SwitchLanguage(LanguageCode.PT);
        });
        this.chButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.ZH);
            Language.SwitchLanguage(LanguageCode.ZH);
        });
        this.itButton.onClick.AddListener(() => {
            SwitchLanguage(LanguageCode.IT);
            Language.SwitchLanguage(LanguageCode.IT);
        });
        this.thButton.onClick.AddListener(() =>
        {
            SwitchLanguage(LanguageCode.TH);
            Language.SwitchLanguage(LanguageCode.TH);
        });

        // The click comes from the toggle's own Button component; SpriteToggle only draws the
        // state.
        soundButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            // Flips the sound flag and then reads it back, so the sprite shows the state
            // SoundManager actually holds.
            SoundManager.ToggleSound(!SoundManager.sfx);
            soundButton.Active = SoundManager.sfx;
        });
        musicButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            // Music follows the same flip-then-read pattern.
            SoundManager.ToggleMusic(!SoundManager.music);
            musicButton.Active = SoundManager.music;
        });
    }

    private void Forums()
    {
        // Opens the forum address that BundleManager provides.
        NativeTools.OpenURL(BundleManager.forumLink);
    }

    private void Help()
    {
    }

    private void OpenSettings()
    {
        // Opens a fixed web page given inline.
        NativeTools.OpenURL("http://studio.example/privacy.html");
    }

    private void SwitchLanguage(LanguageCode code)
    {
        // Clears all eleven buttons first, so exactly one stays highlighted after the switch
        // below.
        rusButton.GetComponent<LanguageToggleButton>().SetActive(false);
        engButton.GetComponent<LanguageToggleButton>().SetActive(false);
        esButton.GetComponent<LanguageToggleButton>().SetActive(false);
        korButton.GetComponent<LanguageToggleButton>().SetActive(false);
        deButton.GetComponent<LanguageToggleButton>().SetActive(false);
        frButton.GetComponent<LanguageToggleButton>().SetActive(false);
        jaButton.GetComponent<LanguageToggleButton>().SetActive(false);
        ptButton.GetComponent<LanguageToggleButton>().SetActive(false);
        chButton.GetComponent<LanguageToggleButton>().SetActive(false);
        itButton.GetComponent<LanguageToggleButton>().SetActive(false);
        thButton.GetComponent<LanguageToggleButton>().SetActive(false);

        switch (code)
        {
            case LanguageCode.RU: rusButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.EN: engButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.ES: esButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.DE: deButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.KO: korButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.FR: frButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.JA: jaButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.PT: ptButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.ZH: chButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.IT: itButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            case LanguageCode.TH: thButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
            // Any code without its own button highlights English, although the language itself is
            // not changed here.
            default: engButton.GetComponent<LanguageToggleButton>().SetActive(true); break;
        }
    }

    private void Init()
    {
        // Copies the current state into the toggles; OnOpen calls this after it binds the link
        // buttons.
        soundButton.Active = SoundManager.sfx;
        musicButton.Active = SoundManager.music;
        SwitchLanguage(Language.CurrentLanguage);
        facebookButton.GetComponent<SpriteToggle>().Active = SocialManager.facebookLoggedIn;
    }

    public static void Show()
    {
        // Show only opens the window, and the state sync happens in OnOpen.
        GUIManager.Instance.GetWindow<UISettingsInterface>().Open();
    }

    public override void OnOpen()
    {
        // The first line holds the identifier, version, revision and platform. The second holds
        // the device id and the Facebook id, with n/c shown when no id is set.
        infoText.text = string.Concat(
            CurrentBundle.identifier,
             " v.",
             CurrentBundle.version,
             " (",
            CurrentBundle.revision,
             ") - ",
             BundleManager.platform.ToString(),
            " \nUDID: ",
             Player.Current.IMEI,
             " FBid: ",
             string.IsNullOrEmpty(SocialManager.id) ? "n/c" : SocialManager.id);

        var s = facebookButton.GetComponent<SpriteToggle>();

        s.Active = SocialManager.facebookLoggedIn;

        // These three are bound on every open and cleared in OnClose, which stops their listeners
        // from piling up.
        this.forumButton.onClick.AddListener(Forums);
        this.helpButton.onClick.AddListener(Help);
        this.settingsButton.onClick.AddListener(OpenSettings);

        Init();
    }

    public override void OnClose()
    {
        // Only the link buttons are unbound here; the listeners added in Awake stay.
        this.forumButton.onClick.RemoveAllListeners();
        this.helpButton.onClick.RemoveAllListeners();
        this.settingsButton.onClick.RemoveAllListeners();
    }
}
