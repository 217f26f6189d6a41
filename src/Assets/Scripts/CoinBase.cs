/*
 * Defines a coin, its kind and the prize slot it stands for, and handles its collisions.
 * Collisions play table sounds, shake the bet for giant coins, and remove the coin when it reaches
 * a collect or fail receiver. The three managers are looked up once in Start, and OnCollisionEnter
 * uses them. CoinManager is needed for a collected coin to count. Particle and giant-shake flags
 * can be switched from outside through the public methods.
 */
using UnityEngine;

public class CoinBase : MonoBehaviour {
    /// <summary>
    /// The kind of coin; GiantCoin triggers the bet shake below, and Normal plays the table sound.
    /// </summary>
    public enum CoinType
    {
        Normal = 0,
        BonusCoin1 = 1,
        CoinWall = 2,
        CoinShower = 3,
        CoinGift = 4,
        BonusCoinGiant = 5,
        XP15 = 6,
        XP30 = 7,
        XP50 = 8,
        GiantCoin = 9,
        CoinPrize = 10,
    };
    /// <summary>
    /// Ten prize kinds, each with four sub-kinds, matching the ten-by-four grid used by the prize
    /// panel.
    /// </summary>
    public enum PrizeType
    {
        Prize1 = 0,
        Prize2 = 1,
        Prize3 = 2,
        Prize4 = 3,
        Prize5 = 4,
        Prize6 = 5,
        Prize7 = 6,
        Prize8 = 7,
        Prize9 = 8,
        Prize10 = 9,
    };
    public enum PrizeSubType
    {
        PrizeSub_1 = 0,
        PrizeSub_2 = 1,
        PrizeSub_3 = 2,
        PrizeSub_4 = 3,
    };

    /// <summary>
    /// Set per prefab; chooses the collision behaviour and, through SoundManager, the collect
    /// sound.
    /// </summary>
    public CoinType cointType;
    public PrizeType prizeType;
    public PrizeSubType prizeSubType;
    /// <summary>
    /// Set only here and never read in the code shown.
    /// </summary>
    private bool isCollision = false;
    [HideInInspector]
    public bool soundIsPlay = false;

    /// <summary>
    /// Makes the giant-coin shake fire only on the first collision, until EnableGiantProcessed
    /// clears it.
    /// </summary>
    private bool collisionProcessed = false;

    private GameManager gameManager;
    private SoundManager soundManager;
    private CoinManager coinManager;

    void Start() {
        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        if (gameManager == null) {
            Debug.LogError("GameManager is not found!");
        }
        soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        if (soundManager == null) {
            Debug.LogError("SoundManager is not found!");
        }
        coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
        if (coinManager == null) {
            Debug.LogError("CoinManager is not found!");
        }
        if (cointType == CoinType.GiantCoin) {
        }
        else if (cointType == CoinType.CoinPrize) {
        }
    }

    /// <summary>
    /// A Normal coin plays the table sound only once in its life, because soundIsPlay is never
    /// reset here.
    /// </summary>
    void OnCollisionEnter(Collision collision) {
        if (cointType == CoinType.Normal) {
            if (soundManager != null && !soundIsPlay) {
                soundIsPlay = true;
                soundManager.PlayPointSound(SoundManager.SoundType.Sound_CoinOnTable, transform.position);
            }
        }
        // A hit on the collect receiver counts the coin, plays its type's sound and removes it,
        // but only if a CoinManager was found.
        if (collision.gameObject.name.Contains("Receivecoin_Bet")) {
            if (coinManager) {
                coinManager.OnCoinCollected(this);

                soundManager.PlayPointSound(soundManager.GetSoundTypeOfCoin(this), transform.position);

                gameManager.RemoveCoin(this);
                Destroy(gameObject);
            }
        }
        else if (collision.gameObject.name.Contains("ReceiveFailedcoin_Bet")) {
            gameManager.RemoveCoin(this);
            Destroy(gameObject);
        }

        // Destroy takes effect at the end of the frame, so a giant coin that was just destroyed
        // above can still shake the bet here.
        if (cointType == CoinType.GiantCoin && !collisionProcessed) {
            collisionProcessed = true;
            gameManager.VibroCollisionCount = 10;
            gameManager.VibrateMainBet();
        }
    }

    /// <summary>
    /// Toggles emission on the optional BonusParticle and PrizeParticle children; a missing child
    /// is skipped.
    /// </summary>
    public void EnableParticle(bool enable) {
        Transform tr = transform.Find("BonusParticle");
        if (tr != null) {
            GameObject go = tr.gameObject;
            ParticleSystem particleSystem = go.GetComponent<ParticleSystem>();
            particleSystem.enableEmission = enable;
        }

        tr = transform.Find("PrizeParticle");
        if (tr != null) {
            GameObject go = tr.gameObject;
            ParticleSystem particleSystem = go.GetComponent<ParticleSystem>();
            particleSystem.enableEmission = enable;
        }
    }

    /// <summary>
    /// Passing false lets the next collision shake the bet again; passing true suppresses it.
    /// </summary>
    public void EnableGiantProcessed(bool enable) {
        collisionProcessed = enable;
    }

}
