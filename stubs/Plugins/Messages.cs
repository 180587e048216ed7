// Stand-in for the messaging plug-in's namespace: the scripts import it and call nothing in it.
namespace com.ootii.Messages
{
    public static class Placeholder { }
}
