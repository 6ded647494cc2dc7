/*
 * Camp numbers for the camp argument of Summon, AdjustMove and AdjustDodge in the later chapter 7
 * scripts: BACK is the player's side (the scripts beside them summon the same ships, e.g. 15214,
 * into camp 0) and CLOSE the enemy's side (camp 1).
 */
namespace ClientLogic
{
    public static class AttAI
    {
        public const int BACK = 0;
        public const int CLOSE = 1;
    }
}
