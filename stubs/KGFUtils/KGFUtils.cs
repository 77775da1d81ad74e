// Stand-in for the KGF utilities: SkateScript names the namespace and uses none of it.
namespace KGFUtils {
}
