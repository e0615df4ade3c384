// Stand-in for the ZaldaLia clan system: no clan server; nobody is signed in, so the player has
// no clan id.
namespace ZaldaLia.ClanSystem
{
    public class ClanManager
    {
        public static ClanManager Instance { get; } = new ClanManager();

        public string PlayerID { get { return string.Empty; } }

        public ClanInfoAdvanced GetCurrentClanDetails() { return null; }

        public void JoinAcknowledgement() { }

        public void GetClaimMessages() { }
    }

    public class ClanInfoAdvanced
    {
    }
}
