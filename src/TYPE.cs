/// <summary>
/// Item categories that key sprite sets and dress-up categories.
/// </summary>
public enum TYPE {
    DRESS,
    HAIRS,
    NECKLES,
    CROWN,
    BAG,
    EARING,
    LIPSTICK,
    MAKEUPITEM,
    MASKARA
}
