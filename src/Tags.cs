public static class Tags
{
    public enum Enum { WeaponHead1, WeaponHead2 }
}
