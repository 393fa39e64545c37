// Stand-in for the SimpleJSON library: the scripts import it and call nothing in it.
namespace SimpleJSON
{
}
