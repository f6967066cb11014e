using System;
using System.Web;
using Pridavex.Model.Antivirus;
using NHibernate;

//Set the date in database in utc format using this interceptor
public class UTCDateTimeInterceptor : EmptyInterceptor
{
  
    public override bool OnLoad(object entity, object id, object[] state, string[] propertyNames, NHibernate.Type.IType[] types)
    {
        // Only client events are converted. Other entities load their dates unchanged.
        if (entity is AVClientEvent)
        {
            ConvertDatabaseDateTimeToUtcUnspecified(state, types);
        }
        return true;
    }
    public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, NHibernate.Type.IType[] types)
    {
        //If whwnever the AVClientEvent is saveccall the date convertion to utc
        if (entity is AVClientEvent)
        {
            //Here we :
            //- receive the date to save
            //- convert the date to universal time zone
            //- save the date in the database
            ConvertLocalDateToUtc(state, types);
        }
        // Returning true tells NHibernate the state array was changed, so the converted dates are
        // written.
        return true;

    }

    public override bool OnFlushDirty(object entity, object id, object[] currentState, object[] previousState, string[] propertyNames, NHibernate.Type.IType[] types)
    {
        // Client events are converted to utc on update as on save. Returning false for other
        // entities reports no change, so their dates are written as given.
        if (entity is AVClientEvent)
        {
            ConvertLocalDateToUtc(currentState, types);
            return true;
        }
        return false;
    }

    private void ConvertLocalDateToUtc(object[] state, NHibernate.Type.IType[] types)
    {
        int ii = 0;
        foreach (NHibernate.Type.IType type in types)
        {
            if (type.ReturnedClass == typeof(DateTime))
                if (state[ii] != null)
                {
                    // Values already marked Utc are skipped so they are not shifted twice. Local
                    // and Unspecified values are both converted as local time.
                    if(((DateTime)state[ii]).Kind != DateTimeKind.Utc)
                        state[ii] = ((DateTime)state[ii]).ToUniversalTime();
                }
            // The index advances for every type, not just dates, so state and types stay aligned
            // position by position.
            ii++;
        }
    }
    private void ConvertDatabaseDateTimeToUtcUnspecified(object[] state, NHibernate.Type.IType[] types)
    {
        int ii = 0;
        foreach (NHibernate.Type.IType type in types)
        {
            if (type.ReturnedClass == typeof(DateTime))
                if (state[ii] != null)
                {
                    if (((DateTime)state[ii]).Kind != DateTimeKind.Utc)
                    {
                        
                        System.DateTime dt = (DateTime)state[ii];
                        
                        // ToLocalTime treats an Unspecified value as UTC, so a stored 10:15
                        // becomes local time, keeping its fractional seconds.
                        dt = DateTime.SpecifyKind(dt.ToLocalTime(), DateTimeKind.Unspecified);
                        state[ii] = dt ;
                    }
                }
            ii++;
        }
    }
    private void ConvertDatabaseDateTimeToUtc(object[] state, NHibernate.Type.IType[] types)
    {
        int ii = 0;
        foreach (NHibernate.Type.IType type in types)
        {
            if (type.ReturnedClass == typeof(DateTime))
                if (state[ii] != null)
                {
                    if (((DateTime)state[ii]).Kind != DateTimeKind.Utc)
                    {
                        System.DateTime dt = (DateTime)state[ii];
                        dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
                        state[ii] = dt;
                    }
                }
            ii++;
        }
    }
}
