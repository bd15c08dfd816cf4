/// <summary>
/// State of the on-screen control buttons, read by the menu player each frame.
/// </summary>
public static class ButtonsInput
{
    private static float _moveValue;
    private static bool _jump;
    private static bool _kick;
    private static bool _kickUp;

    public static float GetMoveValue()
    {
        return _moveValue;
    }

    public static void SetMoveValue(float value)
    {
        _moveValue = value;
    }

    public static bool GetJumpBool()
    {
        return _jump;
    }

    public static void SetJumpBool(bool value)
    {
        _jump = value;
    }

    /// <summary>
    /// True once for a press, and only while the ball is in reach; a press out of reach is dropped.
    /// </summary>
    public static bool GetKickBool(bool canKick)
    {
        bool kick = _kick && canKick;
        _kick = false;
        return kick;
    }

    public static void SetKickBool(bool value)
    {
        _kick = value;
    }

    public static bool GetKickUpBool(bool canKick)
    {
        bool kickUp = _kickUp && canKick;
        _kickUp = false;
        return kickUp;
    }

    public static void SetKickUpBool(bool value)
    {
        _kickUp = value;
    }
}
