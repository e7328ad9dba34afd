using System;
using Lornebex.Models;

namespace Lornebex.BusinessLogic.StatementProcessors
{
    /// <summary>
    /// Two-step processing: Parse builds the container from a statement string, then Execute fills
    /// it in.
    /// </summary>
    interface IStatementProcessor<T>
    {
        /// <summary>
        /// Split statement to processor decidible parts
        /// </summary>
        /// <param name="statement">StatementDescribtion</param>
        /// <returns>Preprocessed statement</returns>
        StatementContainerModel<T> Parse(string statement);

        /// <summary>
        /// Executes process
        /// </summary>
        /// <param name="statement">Object to fill and return with logic</param>
        void Execute( ref StatementContainerModel<T> statement);
    }
}
