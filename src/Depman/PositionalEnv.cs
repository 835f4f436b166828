/*
 * Pairs a native dependency manager with one position as an Environment.
 */
using System;

namespace depman {
unsafe internal partial class PositionalEnv : Environment
{
    DepManager* m_depman;
    Position* m_pos;

    public PositionalEnv(DepManager* d, Position* p)
    {
	m_depman = d;
	m_pos = p;
    }
}
}
