// Stand-in for the ad service: showAM() counts the ads asked for and shows none.
public static class AdManager
{
    public static int asked;
    public static void showAM() => asked++;
}
