public static class Enums
{
    public enum GameMods { Null, Tournament, Endless, PvP, Test }

    public enum TournamentState { Normal, Win, Lose }

    public enum isRandom { False, True, Random }

    public enum Difficulty { Easy = 1, Medium = 2, Hard = 3 }
}
