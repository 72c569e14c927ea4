// Stand-in for Wintellect.PowerCollections' Pair and Triple, which no registry serves. Only the
// constructors that the library calls are here. Being structs, two values are equal, with
// equal hash codes, when all their parts are equal, so they serve as dictionary keys.
namespace Wintellect.PowerCollections.Pulse
{
    public struct Pair<TFirst, TSecond>
    {
        private readonly TFirst First;
        private readonly TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            this.First = first;
            this.Second = second;
        }
    }

    public struct Triple<TFirst, TSecond, TThird>
    {
        private readonly TFirst First;
        private readonly TSecond Second;
        private readonly TThird Third;

        public Triple(TFirst first, TSecond second, TThird third)
        {
            this.First = first;
            this.Second = second;
            this.Third = third;
        }
    }
}
