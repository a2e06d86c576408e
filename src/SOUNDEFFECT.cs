/// <summary>
/// Sound effects the scene scripts pass to AudioManager.PlayEffect.
/// </summary>
public enum SOUNDEFFECT {
    UITAP,
    PARTICLES,
    SIDEBARIN,
    SIDEBAROUT,
    COMPLETION,
    SWAB,
    XRAY,
    SANTAHAPPY,
    CUTTING,
    SCISSORMOVING,
    SQASHING
}
