<?xml version="1.0" encoding="UTF-8"?>
<core:CityModel xmlns:core="http://www.opengis.net/citygml/2.0" xmlns:bldg="http://www.opengis.net/citygml/building/2.0" xmlns:gen="http://www.opengis.net/citygml/generics/2.0" xmlns:grp="http://www.opengis.net/citygml/cityobjectgroup/2.0" xmlns:gml="http://www.opengis.net/gml" xmlns:xlink="http://www.w3.org/1999/xlink">
	<core:cityObjectMember>
		<bldg:Building gml:id="MB_1">
			<gml:boundedBy>
				<gml:Envelope srsName="EPSG:5254" srsDimension="3">
					<gml:lowerCorner>500000 4400000 1000</gml:lowerCorner>
					<gml:upperCorner>500010 4400010 1006</gml:upperCorner>
				</gml:Envelope>
			</gml:boundedBy>
			<gen:stringAttribute name="constructionID"><gen:value>2101-A</gen:value></gen:stringAttribute>
			<gen:intAttribute name="takbisPropertyIdentityNumber"><gen:value>2101</gen:value></gen:intAttribute>
			<gen:stringAttribute name="architecturalPlanID"><gen:value>0_1</gen:value></gen:stringAttribute>
			<gen:stringAttribute name="tenderRegistrationNumber"><gen:value>2023001</gen:value></gen:stringAttribute>
			<gen:intAttribute name="geometrySuitability"><gen:value>1001</gen:value></gen:intAttribute>
		</bldg:Building>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<grp:CityObjectGroup gml:id="K_1">
			<grp:groupMember xlink:href="#BB_1"/>
			<grp:geometry>
				<gml:MultiSurface>
					<gml:surfaceMember><gml:Polygon><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1000 500010 4400000 1000 500010 4400010 1000 500000 4400010 1000 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon></gml:surfaceMember>
				</gml:MultiSurface>
			</grp:geometry>
		</grp:CityObjectGroup>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<gen:GenericCityObject gml:id="BB_1">
			<gen:intAttribute name="takbisPropertyIdentityNumber"><gen:value>3001</gen:value></gen:intAttribute>
			<gen:intAttribute name="integrationState"><gen:value>1002</gen:value></gen:intAttribute>
		</gen:GenericCityObject>
	</core:cityObjectMember>
</core:CityModel>
