/*
 * Wraps a BaseModel with a status, its runtime type and an optional name, all set through the
 * chainable Init.
 */
using System;

namespace Lornebex.Models.Jobber
{
    public class DecoratedBaseModel
    {
        /// <summary>
        /// Overwrites Model, Status and ModelType on every call but keeps the existing Name when
        /// name is null; model must not be null, since GetType is called on it.
        /// </summary>
        public DecoratedBaseModel Init(BaseModel model, ModelStatus status, string name = null)
        {
            Model = model;
            Status = status;
            ModelType = model.GetType();
            if (name != null) Name = name;
            return this;
        }

        public BaseModel Model { get; set; }
        public ModelStatus? Status { get; set; }
        public Type ModelType { get; set; }
        public string Name { get; set; }
    }
}
