/// <summary>The data of a push notification, as CommonFunctions serializes it to JSON.</summary>
public class d<TTitle, TIsBackground, TMessage, TUserId, TType, TImage>
{
    public d(TTitle title, TIsBackground is_background, TMessage message, TUserId user_id, TType type, TImage image)
    {
        this.title = title;
        this.is_background = is_background;
        this.message = message;
        this.user_id = user_id;
        this.type = type;
        this.image = image;
    }

    public TTitle title { get; }
    public TIsBackground is_background { get; }
    public TMessage message { get; }
    public TUserId user_id { get; }
    public TType type { get; }
    public TImage image { get; }
}

/// <summary>A push notification: its data and the device (or topic) it goes to.</summary>
public class f<TData, TTo>
{
    public f(TData data, TTo to)
    {
        this.data = data;
        this.to = to;
    }

    public TData data { get; }
    public TTo to { get; }
}
