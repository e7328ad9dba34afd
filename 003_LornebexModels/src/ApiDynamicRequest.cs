/*
 * Describes a call as a class name, a method name and a list of arguments, each stored with its
 * runtime type, plus optional datacenter and user profile center Guids. Every constructor that
 * takes names chains to the three-argument one, which assigns a fresh Id and builds the list; the
 * other constructors then set whichever Guids they receive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lornebex.Models
{
    public class ApiDynamicRequest
    {

        public Guid Id { get; set; }
        public string Class { get; set; }
        public string Method { get; set; }
        public List<ApiDynamicParameters> TypedParameters { get; set; }
        public Guid? DatacenterUid { get; set; }
        public Guid? UserProfileCenterUid { get; set; }

        /// <summary>
        /// Leaves every property at its default: Id is Guid.Empty and TypedParameters is null, not
        /// an empty list.
        /// </summary>
        public ApiDynamicRequest()
        {
        }
        public ApiDynamicRequest(string className, string method, params object[] parameters)
        {
            this.Id = Guid.NewGuid();
            this.Class = className;
            this.Method = method;
            // Passing an explicit null array gives an empty list, but a null element inside the
            // array throws in ApiDynamicParameters.
            this.TypedParameters = parameters == null
            ? new List<ApiDynamicParameters>()
            : parameters.Select(item => new ApiDynamicParameters(item)).ToList();
        }
        public ApiDynamicRequest(Guid datacenterUid, string className, string method, params object[] parameters) : this(className, method, parameters)
        {
            this.DatacenterUid = datacenterUid;
        }

        public ApiDynamicRequest(
            UserProfileCenterModel userProfileCenter,
            string className,
            string method,
            params object[] parameters) : this(className, method, parameters)

        {
            // Reads f_uid, so a null userProfileCenter throws, and it does so only after the
            // chained constructor has run.
            this.UserProfileCenterUid = userProfileCenter.f_uid;
        }
        public ApiDynamicRequest(
                   DataCenterModel datacenter,
                   UserProfileCenterModel userProfileCenter,
                   string className,
                   string method,
                   params object[] parameters) : this(className, method, parameters)

        {
            this.DatacenterUid = datacenter.f_uid;
            this.UserProfileCenterUid = userProfileCenter.f_uid;
        }
    }
}
