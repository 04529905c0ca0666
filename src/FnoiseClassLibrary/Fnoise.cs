/*
 * Produces a noise sequence by summing several dice, each an integer in [0, nDiceValueMax). On
 * each call to Next, die i is rerolled only when the call count is a multiple of 2^i. Low dice
 * therefore change often and high dice slowly. Reset rerolls every die and restarts the count.
 */
using System;

namespace FnoiseClassLibrary
{
	/// <summary>
	/// Fnoise クラスの概要の説明です。
	/// </summary>
	public class Fnoise
	{
        private Random m_Random;
        private int[] m_Dice;
        private int m_nDiceValueMax;
        private int m_nTimes;


		/// <summary>
		/// Unseeded generator, so each instance gives a different sequence.
		/// </summary>
		public Fnoise( int nDiceCount, int nDiceValueMax )
		{
            m_Random = new Random();

            m_Dice = new int[ nDiceCount ];
            m_nDiceValueMax = nDiceValueMax;
            m_nTimes = 0;

            Reset();
		}

        /// <summary>
        /// A fixed seed with the same arguments and call order repeats the sequence exactly.
        /// </summary>
        public Fnoise( int nDiceCount, int nDiceValueMax, int nSeed )
        {
            m_Random = new Random( nSeed );

            m_Dice = new int[ nDiceCount ];
            m_nDiceValueMax = nDiceValueMax;
            m_nTimes = 0;

            Reset();
        }

        public void Reset()
        {
            // With the count back at 0, the next call to Next rerolls every die again, since 0 is
            // a multiple of every 2^i.
            m_nTimes = 0;

            for ( int i = 0; i < m_Dice.Length; ++i )
            {
                m_Dice[ i ] = m_Random.Next( m_nDiceValueMax );
            }
        }

        public int ValueRange
        {
            get
            {
                // Number of distinct sums: with 3 dice of maximum 6, sums run 0..15, so 16.
                return ( m_Dice.Length * ( m_nDiceValueMax - 1 ) + 1 );
            }
        }

        public int Next()
        {
            int nValue = 0;

            for ( int i = 0; i < m_Dice.Length; ++i )
            {
                // Die 0 changes every call, die 1 every second call, die 2 every fourth call, and
                // so on.
                if ( ( m_nTimes % (int)Math.Pow( 2, i ) ) == 0 )
                {
                    m_Dice[ i ] = m_Random.Next( m_nDiceValueMax );
                }
                nValue += m_Dice[ i ];
            }

            ++m_nTimes;

            return ( nValue );
        }
	}
}
