/// <summary>
/// Provides static string tables; each entry is produced by passing a key to
/// StringResolver.DecodeString through the private Decode helper while the type initializes.
/// HelpTable has 30 rows of four columns, and string.Empty fills its unused cells. Some keys are
/// used more than once, in the same table or across tables, so those entries hold the same text;
/// ButtonLabels and ShortcutLabels share their first key. EmptyList has no entries. Any exception
/// from decoding surfaces on first use as a TypeInitializationException.
/// </summary>
public sealed class StringTables
{
    public static string[,] HelpTable = new string[,]
    {
        { Decode(1182655023), Decode(1182655054), Decode(1182655109), Decode(1182655154) },
        { Decode(1182655209), Decode(1182655234), string.Empty, string.Empty },
        { Decode(1182655273), Decode(1182655296), string.Empty, string.Empty },
        { Decode(1182655357), Decode(1182655382), Decode(1182655445), string.Empty },
        { Decode(1182661640), Decode(1182661671), Decode(1182661732), string.Empty },
        { Decode(1182661773), Decode(1182661804), Decode(1182661885), Decode(1182661930) },
        { Decode(1182661987), Decode(1182662022), Decode(1182662125), string.Empty },
        { Decode(1182662182), Decode(1182662223), Decode(1182662296), Decode(1182662357) },
        { Decode(1182662424), Decode(1182662461), Decode(1182662522), Decode(1182662607) },
        { Decode(1182660612), Decode(1182660633), Decode(1182660684), Decode(1182660729) },
        { Decode(1182660814), Decode(1182660839), Decode(1182660916), string.Empty },
        { Decode(1182661013), Decode(1182661036), Decode(1182661091), Decode(1182661192) },
        { Decode(1182661283), Decode(1182661306), Decode(1182661383), Decode(1182661450) },
        { Decode(1182661529), Decode(1182661554), Decode(1182659599), Decode(1182659668) },
        { Decode(1182659763), Decode(1182659788), Decode(1182660916), Decode(1182659871) },
        { Decode(1182659958), Decode(1182659991), Decode(1182660048), string.Empty },
        { Decode(1182660133), Decode(1182660160), Decode(1182660247), Decode(1182660316) },
        { Decode(1182660419), Decode(1182660458), Decode(1182660531), Decode(1182660606) },
        { Decode(1182658649), Decode(1182658680), Decode(1182658751), Decode(1182658818) },
        { Decode(1182658911), Decode(1182658932), Decode(1182658987), Decode(1182659082) },
        { Decode(1182659177), Decode(1182659196), Decode(1182659259), Decode(1182659310) },
        { Decode(1182659367), Decode(1182659394), Decode(1182659457), string.Empty },
        { Decode(1182659508), Decode(1182659535), Decode(1182649360), Decode(1182649427) },
        { Decode(1182649506), Decode(1182649533), Decode(1182649546), Decode(1182649567) },
        { Decode(1182649598), Decode(1182649629), Decode(1182649700), Decode(1182649783) },
        { Decode(1182649842), Decode(1182649871), Decode(1182649902), Decode(1182649961) },
        { Decode(1182650000), Decode(1182650023), Decode(1182650036), Decode(1182650053) },
        { Decode(1182650106), Decode(1182650127), Decode(1182650186), Decode(1182650259) },
        { Decode(1182650322), Decode(1182650345), Decode(1182648364), Decode(1182648433) },
        { Decode(1182648498), Decode(1182648533), Decode(1182648606), Decode(1182648657) }
    };

    public static string[] LabelNames = new string[]
    {
        Decode(1182648684), Decode(1182648715), Decode(1182648740), Decode(1182648805),
        Decode(1182648852), Decode(1182648887), Decode(1182648900), Decode(1182648927),
        Decode(1182648990), Decode(1182649021), Decode(1182649046), Decode(1182649087),
        Decode(1182649118), Decode(1182649151), Decode(1182649186), Decode(1182649219),
        Decode(1182649248), Decode(1182649279), Decode(1182649302), Decode(1182647325),
        Decode(1182649279), Decode(1182647352), Decode(1182647383), Decode(1182647402)
    };

    public static string[] ExtraLabels = new string[]
    {
        Decode(1182647473), Decode(1182647498), Decode(1182647535),
        Decode(1182647608), Decode(1182647667), Decode(1182647724)
    };

    public static string[] EmptyList = new string[0];

    public static string[] MenuLabels = new string[]
    {
        Decode(1182647775), Decode(1182647888), Decode(1182647921), Decode(1182647952),
        Decode(1182648047), Decode(1182648144), Decode(1182648193), Decode(1182646278),
        Decode(1182646439), Decode(1182646668), Decode(1182646747), Decode(1182646822)
    };

    public static string[] ButtonLabels = new string[]
    {
        Decode(1182646859), Decode(1182646880), Decode(1182646919), Decode(1182646942)
    };

    public static string[] ShortcutLabels = new string[]
    {
        Decode(1182646859), Decode(1182646979)
    };

    public static string[] OptionLabels = new string[]
    {
        Decode(1182647002), Decode(1182647023), Decode(1182647060), Decode(1182647101),
        Decode(1182647194), Decode(1182647279), Decode(1182653474), Decode(1182653537),
        Decode(1182653634), Decode(1182653721), Decode(1182653764), Decode(1182653915),
        Decode(1182653960), Decode(1182654027), Decode(1182654064), Decode(1182654089),
        Decode(1182654152), Decode(1182654179), Decode(1182654216), Decode(1182654263),
        Decode(1182654322), string.Empty
    };

    public static string[] MessageTexts = new string[]
    {
        Decode(1182654383), Decode(1182654454), Decode(1182652443), Decode(1182652474),
        Decode(1182652521), Decode(1182652552), Decode(1182652591), Decode(1182652616),
        Decode(1182652653), Decode(1182652676), Decode(1182652711), Decode(1182652756),
        Decode(1182652833), Decode(1182652878), Decode(1182652941), Decode(1182653008),
        Decode(1182653057), Decode(1182653118), Decode(1182653183), Decode(1182653228),
        Decode(1182653265), Decode(1182653330), Decode(1182653359), Decode(1182653378),
        Decode(1182653403), Decode(1182651420), Decode(1182651461), Decode(1182651510),
        Decode(1182651563), Decode(1182651612), Decode(1182651665), Decode(1182651708),
        Decode(1182651811)
    };

    public static string[] ErrorMessages = new string[]
    {
        Decode(1182651924), Decode(1182651951), Decode(1182651988), Decode(1182652031),
        Decode(1182652054), Decode(1182652091), Decode(1182652122), Decode(1182652165),
        Decode(1182652202), Decode(1182652241), Decode(1182652266), Decode(1182652303),
        string.Empty, Decode(1182652332), Decode(1182652365), Decode(1182652408),
        Decode(1182650397), Decode(1182650416), Decode(1182650447), Decode(1182650476),
        Decode(1182650509), Decode(1182650532), Decode(1182650561), Decode(1182650588),
        Decode(1182650619), Decode(1182650636), Decode(1182650667), Decode(1182650702),
        Decode(1182650735), Decode(1182650764)
    };

    public static string[] FooterLabels = new string[]
    {
        Decode(1182650781), Decode(1182650798)
    };

    public StringTables()
    {
    }

    private static string Decode(int key)
    {
        return StringResolver.DecodeString(key);
    }
}
