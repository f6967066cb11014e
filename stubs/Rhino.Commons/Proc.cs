// Stand-in for Rhino Commons: the argument-less delegate its With helpers take.
namespace Rhino.Commons
{
    public delegate void Proc();
}
