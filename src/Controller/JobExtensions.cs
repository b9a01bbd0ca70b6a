/*
 * Adds back-navigation helpers to Job: the previous user step is the second-to-last
 * UserStepInstance in the Trail, and moving back is allowed only when it exists and CanMoveBackTo
 * accepts it.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using ElbeRix.Flow.Client.Runtime.Menu;
using ElbeRix.Flow.Communication.DC;
using ElbeRix.Flow.Client.Runtime;
using System.Xml.Serialization;
using ElbeRix.Flow.Communication;

namespace ElbeRix.Flow.Client.CE2.Controller
{
      static class JobExtensions
      {
            public static Boolean CanMoveBackOneStep(this Job job)
            {
                  var previousUserStepInstanceOrNull = job.PreviousUserStepInstanceOrNull();
                  return (previousUserStepInstanceOrNull != null) && job.CanMoveBackTo(previousUserStepInstanceOrNull);
            }

            /// <summary>
            /// Check CanMoveBackOneStep first, since MoveBack gets null when fewer than two user
            /// steps exist.
            /// </summary>
            public static void MoveBackOneStep(this Job job)
            {
                  job.MoveBack(job.PreviousUserStepInstanceOrNull());
            }

            private static ElbeRix.Flow.Engine.Runtime.Step.UserStepInstance PreviousUserStepInstanceOrNull(this Job job)
            {
                  // Example: trail [U1, S, U2] filters to [U1, U2]; reversing and skipping the
                  // current step yields U1.
                  return job.Trail.OfType<ElbeRix.Flow.Engine.Runtime.Step.UserStepInstance>()
                      .Reverse().Skip(1).FirstOrDefault();
            }
      }

}
