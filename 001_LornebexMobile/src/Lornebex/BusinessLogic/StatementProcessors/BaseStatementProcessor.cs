/*
 * Abstract base that gives statement processors shared delimiter characters, a length from
 * StatementContainerModel<int>, and one shared random-digit source.
 */
namespace Lornebex.BusinessLogic.StatementProcessors
{
  using System;

  public abstract class BaseStatementProcessor
  {
    protected const char Delimiter = '▪';
    protected const char ScopeDelimiter = ':';
    protected readonly int length = Lornebex.Models.StatementContainerModel<int>.TypeLength;
    private static readonly Random Rand = new Random();

    protected static int GetRandInt()
    {
      // The upper bound is exclusive, so this returns a single digit from 0 to 9.
      return Rand.Next(0, 10);
    }
  }
}
