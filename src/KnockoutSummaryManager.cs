public class KnockoutSummaryManager {

    // What the knockout end summary says.
    public static string descriptionText;
}
